/*
 * Loads price-list products, services and inventory rows from SQL Server into Product objects,
 * converts stored amounts to display units, and turns a chosen product into an order line with a
 * matching work-order line. The static query methods build SQL from the PRODUCTS or INVENTORY
 * select templates plus filters taken from QueryParameters, run a SqlDataReader, and pass each row
 * to the private reader constructor. That constructor reads every column by ordinal, so both
 * templates must keep the same 87-column order. Objects round-trip through Json.NET via the
 * private parameterless constructor and the attributed private setters. GetSelectedPrice links the
 * SelectedPrice text to a price property by name, and both PopulateOrderLine and GetPotentialSale
 * depend on it.
 */
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.Barcode;
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Query;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ScriptIgnoreAttribute = System.Web.Script.Serialization.ScriptIgnoreAttribute;

namespace Zenlavo.Core.Api.Products
{
    /// <summary>
    /// A product, service or inventory row as shown to order entry. Members marked JsonProperty are
    /// written and read by Json.NET, including through private setters. The reader constructor
    /// assigns fields directly, so setter side effects such as rounding apply only when a value
    /// arrives through a property, for example during deserialization.
    /// </summary>
    [JsonObject]
    public class Product
    {
        #region Constructors
        /// <summary>
        /// Default constructor used for serialization and testing
        /// </summary>
        [JsonConstructor]
        private Product()
        {
            // Json.NET uses this constructor and the reader constructor chains to it. Every string
            // starts empty rather than null, so members missing from JSON or never read keep these
            // values. Only _softReserves and _promiseDate stay null.
            _productType = ProductType.Product;
            _seqNum = 0;
            _priceListSeqNum = 0;
            _sysRefNum = 0;
            _prCode = "";
            _isRollGood = false;
            _store = 0;
            _styleName = "";
            _styleNum = "";
            _color = "";
            _colorNum = "";
            _colorSeqNum = 0;
            _colorToBeDetermined = false;
            _units = "";
            _supplier = "";
            _privateSupplier = "";
            _manufacturer = "";
            _rollNum = "";
            _lot = "";
            _width = 0;
            _length = 0;
            _available = 0;
            _location = "";
            _price1 = 0;
            _price2 = 0;
            _price3 = 0;
            _price4 = 0;
            _price5 = 0;
            _price6 = 0;
            _price7 = 0;
            _price8 = 0;
            _price9 = 0;
            _price10 = 0;
            _price11 = 0;
            _price12 = 0;
            _writeInPrice = 0;
            // The default selection names the Price1 property. GetSelectedPrice looks it up by
            // this exact text.
            _selectedPrice = "Price1";
            _quantity = 0;
            _inTransit = false;
            _manfSku = "";
            _supplierSku = "";
            _active = true;
            _colorActive = true;
            _buyConversion = 0;
            _buyUnit = "";
            _sellConversion = 0;
            _sellUnit = "";
            _actualLength = 0;
            _actualWidth = 0;
            _actualWidthUnits = "";
            _patternLength = 0;
            _patternWidth = 0;
            _itemThickness = 0;
            _itemThicknessUnits = "";
            _itemLength = 0;
            _itemWidth = 0;
            _sampleTaken = false;
            _note = "";
            _area = "";
            _areaNote = "";
            _cutGap = 0;
            _wasteFactor = 0;
            _seamWidth = 0;
            _drop = 0;
            _allowedTSeams = 0;
            // The reader constructor replaces this with the value from
            // UnitQuantityConversionHelper.GetEstimatingUnits. A deserialized product keeps
            // Imperial unless the JSON holds "CM".
            _estimatingUnits = Model.Flags.EstimatingUnits.Imperial;
            _measureProduct = MeasureProductFlag.No;
            _rollPrice = 0;
            _cutPrice = 0;
            _cutSquare = false;
            _cutGapType = "";
            // Stays null for every type except Inventory. Inventory rows receive a list from
            // SoftReserve.Find, or an empty list when the item is in transit.
            _softReserves = null;
            _availableWithReserves = 0;
            _lengthWithReserves = 0;
            _onOrder = false;
            _wasteFactorType = WasteFactorTypeFlag.Units;
            _load = 0;
            _freightFactor = 0;
            _msrp = 0;
            _ecSenderId = "";
            // EntryType.Unkown is also the fallback the reader constructor uses when the stored
            // byte does not convert.
            _entryType = ProductEntryType.Unkown;
            _inputDate = "";
            _transactionData = "";
            _minPlankLength = 0;
            _wasteRotation = WasteRotationFlag.None;
            _cutIncrement = 0;
            _fullPoNumber = "";
            _poNumber = "";
            _poLine = 0;
            _sidemark = "";
            _comments = "";
            _initialAmount = 0;
            _promiseDate = null;
            _loadPercent = 0;
            // These auto-properties have no backing fields, so they are set through their private
            // setters.
            ProductInstanceID = "";
            ProductInstanceColorID = "";
            ProductInstanceSizeID = "";
            ECUniqueId = "";
            _privateStyleNumber = "";
            _colorBuyConversion = 0;
            _colorSellConversion = 0;
            _isInventoryCosted = false;
        }


        /// <summary>
        /// Product from sql reader result
        /// </summary>
        /// <param name="type"></param>
        /// <param name="result"></param>
        private Product(ProductType type, SqlDataReader result)
            : this()
        {
            // ProductCode is assigned first because its setter also sets _isRollGood. The type
            // decision below and most later conversions read _prCode and _isRollGood, so moving
            // this line down would run them on the defaults ("" and false).
            ProductCode = result.GetString(2);
            // A ProductService row becomes either Service or Product by comparing its numeric code
            // with the configured StartServiceProductCodes. Rows read with any other type keep the
            // type they were given.
            if (type == ProductType.ProductService)
            {
                try
                {
                    // Example with a threshold of 50: code "60" gives Service and "12" gives
                    // Product. A non-numeric code such as "AB" makes Convert.ToInt32 throw, and
                    // the catch treats it as Product.
                    if (_prCode != null && _prCode.Length > 0 && Convert.ToInt32(_prCode) >= DbLogon.SystemConfiguration.ProductSettings.StartServiceProductCodes)
                        _productType = ProductType.Service;
                    else
                        _productType = ProductType.Product;
                }
                catch (Exception)
                {
                    _productType = ProductType.Product;
                }
            }
            else
                _productType = type;
            // The ordinals below follow the column order of the PRODUCTS and INVENTORY templates.
            // Adding or moving a column in either template shifts every later read.
            _seqNum = result.GetInt32(0);
            _sysRefNum = result.GetInt32(1);
          
            _store = result.GetInt32(3);
            _styleName = result.GetString(4);
            _styleNum = result.GetString(5);
            _color = result.GetString(6);
            _colorNum = result.GetString(7);
            _colorSeqNum = result.GetInt32(8);
            // Units pass through AdjustUnitsToDisplay together with the product code, so the
            // stored unit text may be replaced by a display unit.
            _units = UnitQuantityConversionHelper.AdjustUnitsToDisplay(_prCode, result.GetString(9));
            _supplier = result.GetString(10);
            
            _manufacturer = result.GetString(11);
            _rollNum = result.GetString(12);
            _lot = result.GetString(13);
            // Width comes from a text column (a varchar cast in PRODUCTS) and is converted with a
            // fallback of 0.
            _width = Utilities.ConvertType(result.GetString(15), 0d);
            double availableNoReserves = 0;
            // For roll-good inventory, column 17 is taken as the length and the available amount
            // is derived from that length and the converted width. Otherwise the length is parsed
            // from text column 16 and column 17 is the available amount itself.
            if (_isRollGood && _productType == ProductType.Inventory)
            {
                // Example: a stored 30.456 becomes a length of 30.46, and the available amount is
                // computed from 30.46, then rounded to 2 places.
                _length = Math.Round(result.GetDouble(17), 2);
                availableNoReserves = UnitQuantityConversionHelper.GetDisplayQuanityFromLengthWidth(_prCode, _length, UnitQuantityConversionHelper.GetWidth(_width));
                _available = Math.Round(availableNoReserves, 2);
            }
            else
            {
                // Non-roll available amounts keep 4 decimals, while roll amounts are rounded to 2.
                _length = Math.Round(Utilities.ConvertType(result.GetString(16), 0d), 2);
                _available = Math.Round(result.GetDouble(17), 4);
                availableNoReserves = _available;
            }
            _location = result.GetString(18);

            // The twelve price levels go through AdjustPriceToDisplay and are assigned to fields
            // directly. They therefore skip the 2-place rounding that the Price setters apply.
            _price1 = UnitQuantityConversionHelper.AdjustPriceToDisplay(_prCode, result.GetDouble(19));
            _price2 = UnitQuantityConversionHelper.AdjustPriceToDisplay(_prCode, result.GetDouble(20));
            _price3 = UnitQuantityConversionHelper.AdjustPriceToDisplay(_prCode, result.GetDouble(21));
            _price4 = UnitQuantityConversionHelper.AdjustPriceToDisplay(_prCode, result.GetDouble(22));
            _price5 = UnitQuantityConversionHelper.AdjustPriceToDisplay(_prCode, result.GetDouble(23));
            _price6 = UnitQuantityConversionHelper.AdjustPriceToDisplay(_prCode, result.GetDouble(24));
            _price7 = UnitQuantityConversionHelper.AdjustPriceToDisplay(_prCode, result.GetDouble(25));
            _price8 = UnitQuantityConversionHelper.AdjustPriceToDisplay(_prCode, result.GetDouble(26));
            _price9 = UnitQuantityConversionHelper.AdjustPriceToDisplay(_prCode, result.GetDouble(27));
            _price10 = UnitQuantityConversionHelper.AdjustPriceToDisplay(_prCode, result.GetDouble(28));
            _price11 = UnitQuantityConversionHelper.AdjustPriceToDisplay(_prCode, result.GetDouble(29));
            _price12 = UnitQuantityConversionHelper.AdjustPriceToDisplay(_prCode, result.GetDouble(30));
            // The chosen price level is picked in this order. Inventory uses the row's unit price
            // (column 14) as a write-in price. Other rows use the configured default level when
            // the default store shows it, or fall back to a zero write-in price.
            if (_productType == ProductType.Inventory)
            {
                _writeInPrice = UnitQuantityConversionHelper.AdjustPriceToDisplay(_prCode, result.GetDouble(14));
                _selectedPrice = "WriteInPrice";
            }
            else if (DbLogon.SystemConfiguration.OrderEntry.DefaultStoreInfo.GetPriceLevel(DbLogon.SystemConfiguration.OrderEntry.DefaultPriceLevel).Visible)
            {
                _writeInPrice = 0;
                // With DefaultPriceLevel 3 this stores "Price3", which GetSelectedPrice and
                // PopulateOrderLine later resolve back to the Price3 property and level 3.
                _selectedPrice = "Price" + DbLogon.SystemConfiguration.OrderEntry.DefaultPriceLevel;
            }
            else
            {
                _writeInPrice = 0;
                _selectedPrice = "WriteInPrice";
            }
            _manfSku = result.GetString(31).Trim();
            _supplierSku = result.GetString(32).Trim();
            // The stored status is inverted: 0 means active and any non-zero value means inactive.
            // INVENTORY supplies a constant 0, so inventory rows are always active.
            _active = !Convert.ToBoolean(result.GetInt32(33));

            // Buy and sell units are read only for non-roll rows. The conversion factors are read
            // only for non-roll rows that are not services. In every other case these members keep
            // 0 and "".
            if (!_isRollGood)
            {
                if (_productType != ProductType.Service)
                {
                    _buyConversion = result.GetDouble(34);
                    _sellConversion = result.GetDouble(36);
                }
                _buyUnit = result.GetString(35);
                _sellUnit = result.GetString(37);
            }
           
            string supplier = result.GetString(51).ToLower();



				// Physical dimensions are read as doubles here. Item length and width below are
				// text columns converted with a 0 fallback.
				_actualLength = result.GetDouble(38);
            _actualWidth = result.GetDouble(39);
            _actualWidthUnits = result.GetString(40);
            _patternLength = result.GetDouble(41);
            _patternWidth = result.GetDouble(42);
            // Estimating units come from the helper rather than from the row's estimating column.
            _estimatingUnits = UnitQuantityConversionHelper.GetEstimatingUnits();
            _itemThickness = result.GetDouble(43);
            _itemThicknessUnits = result.GetString(44);
            _itemLength = Utilities.ConvertType(result.GetString(45), 0d);
            _itemWidth = Utilities.ConvertType(result.GetString(46), 0d);
            _cutGap = result.GetDouble(47);
            _wasteFactor = result.GetDouble(48);
            _seamWidth = result.GetDouble(49);
            _drop = result.GetDouble(50);
            _allowedTSeams = result.GetInt32(53);
            // The measure flag byte is converted to MeasureProductFlag, falling back to No.
            _measureProduct = Utilities.IntToEnum(result.GetByte(52), MeasureProductFlag.No);
            // GetRollCutPrice receives both columns 54 and 55 together with the product code and
            // type. For PRODUCTS these are the roll and cut prices; for INVENTORY they are the
            // roll and item gross costs.
            UnitQuantityConversionHelper.RollCutPrice rollCutPrice =
                UnitQuantityConversionHelper.GetRollCutPrice(_prCode, _productType, result.GetDouble(54), result.GetDouble(55));
            _rollPrice = rollCutPrice.RollPrice;
            _cutPrice = rollCutPrice.CutPrice;

            // Any non-zero CutSquare byte converts to true.
            _cutSquare = Convert.ToBoolean(result.GetByte(56));
            _cutGapType = result.GetString(57).Trim();

            _privateSupplier = result.GetString(58);
            // Color status is inverted in the same way as product status, so a missing ColorAdd
            // row (COALESCE to 0) counts as an active color.
            _colorActive = !Convert.ToBoolean(result.GetInt32(59));
            // INVENTORY sets this column to 1 when Date_Rcvd is empty. PRODUCTS always supplies 0.
            _onOrder = Utilities.ConvertType(result.GetInt32(60), false);
            _wasteFactorType = WasteFactorTypeHelper.Get(result.GetString(61));
            _load = result.GetDouble(62);
            _freightFactor = result.GetDouble(63);
            _msrp = result.GetDouble(64);
            _ecSenderId = result.GetString(65);
            // An entry-type byte that does not convert gives ProductEntryType.Unkown.
            _entryType = Utilities.ConvertType(result.GetByte(66), ProductEntryType.Unkown);
            _inputDate = result.GetString(67);
            _transactionData = result.GetString(68);
            _minPlankLength = result.GetInt32(69);
            _wasteRotation = Utilities.ConvertType(result.GetInt32(70), WasteRotationFlag.None);
            _cutIncrement = result.GetInt32(71);

            /* Convert any roll only amounts */
            if (_isRollGood)
            {
                // Load, freight factor and MSRP were read as stored values. Only roll goods
                // convert them here, so for other products they stay in stored units.
                _load = UnitQuantityConversionHelper.AdjustCostToDisplay(_prCode, _load);
                _freightFactor = UnitQuantityConversionHelper.AdjustCostToDisplay(_prCode, _freightFactor);
                _msrp = UnitQuantityConversionHelper.AdjustPriceToDisplay(_prCode, _msrp);
            }
            if (_productType == ProductType.Inventory)
            {
                // SoftReserve.Find receives this object before the purchase order, sidemark,
                // comment and later columns are read. Those members still hold the constructor
                // defaults during that call.
                _softReserves = SoftReserve.Find(this);
                // An inventory item found in transit by InvMove.InTransit shows nothing available
                // and no reservations. Otherwise, every reservation is subtracted from the on-hand
                // figures.
                if (!Model.Common.InvMove.InTransit(_prCode, _rollNum, _seqNum))
                {
                    _inTransit = false;
                    // Example: available 100 and length 50 with reservations of (20, 10) and (5,
                    // 2) give 75 available and 38 length after reserves.
                    _availableWithReserves = _available;
                    _lengthWithReserves = _length;
                    foreach (SoftReserve sr in _softReserves)
                    {
                        _availableWithReserves -= sr.AmountReserved;
                        _lengthWithReserves -= sr.LengthReserved;
                    }
                    // Only roll goods keep a reserve-adjusted length; item inventory reports 0.
                    if (!_isRollGood)
                        _lengthWithReserves = 0;
                    _availableWithReserves = MathHelper.Round(_availableWithReserves, 2);
                }
                else
                {
                    _inTransit = true;
                    // The list returned by Find above is replaced, so an in-transit item reports
                    // no reservations.
                    _softReserves = new List<SoftReserve>();
                    _length = 0;
                    _available = 0;
                    _availableWithReserves = 0;
                    _lengthWithReserves = 0;
                }
            }

            // The full PO text is trimmed and split by PurOrder.DeformatPurchaseOrderNumber into
            // the PO number and line number.
            _fullPoNumber = result.GetString(72).Trim();
            Tuple<string, int> deformatedPo = PurOrder.DeformatPurchaseOrderNumber(_fullPoNumber);
            _poNumber = deformatedPo.Item1;
            _poLine = deformatedPo.Item2;
            _sidemark = result.GetString(73).Trim();
            _comments = result.GetString(74).Trim();
            // PRODUCTS returns a constant 0 here. INVENTORY returns the linked price-list sequence
            // number, which PopulateOrderLine does not use for inventory.
            _priceListSeqNum = result.GetInt32(75);
            _initialAmount = result.GetDouble(76);
            // An empty PromiseDate string from either template goes to Date.DateFromString like
            // any other value.
            _promiseDate = Date.DateFromString(result.GetString(77));
            _loadPercent = result.GetDouble(78);
            // Columns 80 and 81 hold the size ID and then the color ID, matching the order of
            // ECSizeID and ECColorID in both templates.
            ProductInstanceID = result.GetString(79);
            ProductInstanceSizeID = result.GetString(80);
            ProductInstanceColorID = result.GetString(81);
            ECUniqueId = result.GetString(82);
            _privateStyleNumber = result.GetString(83);
            // Color-level conversions come from ColorDesc in PRODUCTS. INVENTORY supplies 0 for
            // both.
            _colorBuyConversion = result.GetDouble(84);
            _colorSellConversion = result.GetDouble(85);
            _isInventoryCosted = Utilities.ConvertType(result.GetInt32(86), false);
        }
        #endregion Constructors

        #region Fields
        /// <summary>
        /// Reader-built objects hold Service, Product or Inventory, because a ProductService row is
        /// resolved to Service or Product in the constructor.
        /// </summary>
        private ProductType _productType;
        private int _seqNum;
        private int _priceListSeqNum;
        private int _sysRefNum;
        /// <summary>
        /// Always changed together with _isRollGood through the ProductCode setter, except when
        /// JSON sets IsRollGood separately.
        /// </summary>
        private string _prCode;
        private bool _isRollGood;
        private int _store;
        private string _styleName;
        private string _styleNum;
        private string _color;
        private string _colorNum;
        private int _colorSeqNum;
        private bool _colorToBeDetermined;
        private string _units;
        private string _supplier;
        private string _privateSupplier;
        private string _manufacturer;
        private string _rollNum;
        private string _lot;
        private double _width;
        /// <summary>
        /// A display value. For roll inventory it holds the roll length rounded to 2 places, and it
        /// is zeroed while the item is in transit.
        /// </summary>
        private double _length;
        private double _available;
        private string _location;
        private double _price1;
        private double _price2;
        private double _price3;
        private double _price4;
        private double _price5;
        private double _price6;
        private double _price7;
        private double _price8;
        private double _price9;
        private double _price10;
        private double _price11;
        private double _price12;
        private double _writeInPrice;
        /// <summary>
        /// Holds the name of a price property ("Price1" to "Price12" or "WriteInPrice").
        /// GetSelectedPrice resolves it by reflection.
        /// </summary>
        private string _selectedPrice;
        private double _quantity;
        private bool _inTransit;
        private string _manfSku;
        private string _supplierSku;
        private bool _active;
        private bool _colorActive;
        private double _buyConversion;
        private string _buyUnit;
        private double _sellConversion;
        private string _sellUnit;
        private double _actualLength;
        private double _actualWidth;
        private string _actualWidthUnits;
        private double _patternLength;
        private double _patternWidth;
        private double _itemThickness;
        private string _itemThicknessUnits;
        private double _itemLength;
        private double _itemWidth;
        private bool _sampleTaken;
        private string _note;
        private string _area;
        private string _areaNote;
        private double _cutGap;
        private double _wasteFactor;
        private double _seamWidth;
        private double _drop;
        private int _allowedTSeams;
        private Model.Flags.EstimatingUnits _estimatingUnits;
        private MeasureProductFlag _measureProduct;
        private double _rollPrice;
        private double _cutPrice;
        private bool _cutSquare;
        private string _cutGapType;
        /// <summary>
        /// Null for non-inventory products. For inventory it holds the reservations subtracted from
        /// _available and _length.
        /// </summary>
        private List<SoftReserve> _softReserves;
        /// <summary>
        /// The available amount minus all reserved amounts, rounded to 2 places. It is 0 when the
        /// item is in transit or the product is not inventory.
        /// </summary>
        private double _availableWithReserves;
        private double _lengthWithReserves;
        private bool _onOrder;
        private WasteFactorTypeFlag _wasteFactorType;
        private double _load;
        private double _freightFactor;
        private double _msrp;
        private string _ecSenderId;
        private ProductEntryType _entryType;
        private string _inputDate;
        /// <summary>
        /// Backs the TransactionDate property.
        /// </summary>
        private string _transactionData;
        private int _minPlankLength;
        private WasteRotationFlag _wasteRotation;
        private int _cutIncrement;
        private string _fullPoNumber;
        private string _poNumber;
        private int _poLine;
        private string _sidemark;
        private string _comments;
        private double _initialAmount;
        private Date _promiseDate;
        private double _loadPercent;
        private string _privateStyleNumber;
        private double _colorBuyConversion;
        private double _colorSellConversion;
        private bool _isInventoryCosted;
        #endregion Fields

        #region Properties
        /// <summary>
        /// Serialized through the custom enum converter, which receives ProductType.Product as its
        /// argument.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), ProductType.Product)]
        public ProductType ProductType
        {
            get { return _productType; }
            private set { _productType = value; }
        }

        [JsonProperty]
        public int SeqNum
        {
            get { return _seqNum; }
            private set { _seqNum = value; }
        }

        [JsonProperty]
        public int PriceListSeqNum
        {
            get { return _priceListSeqNum; }
            private set { _priceListSeqNum = value; }
        }

        [JsonProperty]
        public int SysRefNum
        {
            get { return _sysRefNum; }
            private set { _sysRefNum = value; }
        }

        /// <summary>
        /// Setting the code also recomputes IsRollGood from ProdCode.IsRollGoods, so the two cannot
        /// drift when the code is set through this property.
        /// </summary>
        [JsonProperty]
        public string ProductCode
        {
            get { return _prCode; }
            private set
            {
                _prCode = value.EvalString();
                _isRollGood = ProdCode.IsRollGoods(_prCode);
            }
        }

        /// <summary>
        /// IsRollGood is serialized as well. During deserialization Json.NET applies properties in
        /// document order, so whichever of ProductCode and IsRollGood comes later decides the flag.
        /// </summary>
        [JsonProperty]
        public bool IsRollGood
        {
            get { return _isRollGood; }
            private set { _isRollGood = value; }
        }

        [JsonProperty]
        public int Store
        {
            get { return _store; }
            private set { _store = value; }
        }

        [JsonProperty]
        public string StyleName
        {
            get { return _styleName; }
            private set { _styleName = value.EvalString(); }
        }

        [JsonProperty]
        public string StyleNum
        {
            get { return _styleNum; }
            private set { _styleNum = value.EvalString(); }
        }

        [JsonProperty]
        public string PrivateStyleNum
        {
            get { return _privateStyleNumber; }
            private set { _privateStyleNumber = value.EvalString(); }
        }

        [JsonProperty]
        public string ColorName
        {
            get { return _color; }
            private set { _color = value.EvalString(); }
        }

        [JsonProperty]
        public string ColorNum
        {
            get { return _colorNum; }
            private set { _colorNum = value.EvalString(); }
        }

        [JsonProperty]
        public int ColorSeqNum
        {
            get { return _colorSeqNum; }
            private set { _colorSeqNum = value; }
        }

        /// <summary>
        /// ColorToBeDetermined has a public setter and is not read from the database, so only
        /// callers and JSON change it.
        /// </summary>
        [JsonProperty]
        public bool ColorToBeDetermined
        {
            get { return _colorToBeDetermined; }
            set { _colorToBeDetermined = value; }
        }

        [JsonProperty]
        public string Units
        {
            get { return _units; }
            set { _units = value.EvalString(); }
        }

        [JsonProperty]
        public string Supplier
        {
            get { return _supplier; }
            private set { _supplier = value.EvalString(); }
        }

        [JsonProperty]
        public string PrivateSupplier
        {
            get { return _privateSupplier; }
            private set { _privateSupplier = value.EvalString(); }
        }

        [JsonProperty]
        public string Manufacturer
        {
            get { return _manufacturer; }
            private set { _manufacturer = value.EvalString(); }
        }

        [JsonProperty]
        public string RollNum
        {
            get { return _rollNum; }
            set { _rollNum = value.EvalString(); }
        }

        [JsonProperty]
        public string Lot
        {
            get { return _lot; }
            private set { _lot = value.EvalString(); }
        }

        [JsonProperty]
        public double Width
        {
            get { return _width; }
            private set { _width = value; }
        }

        /// <summary>
        /// Math.Round uses banker's rounding by default: a value of 0.125 becomes 0.12, while 0.135
        /// as stored in binary may round either way.
        /// </summary>
        [JsonProperty]
        public double Length
        {
            get { return _length; }
            private set { _length = Math.Round(value, 2); }
        }

        [JsonProperty]
        public double Available
        {
            get { return _available; }
            private set { _available = Math.Round(value, 2); }
        }

        [JsonProperty]
        public string Location
        {
            get { return _location; }
            private set { _location = value.EvalString(); }
        }

        /// <summary>
        /// The setter rounds to 2 places, but the reader constructor writes _price1 directly.
        /// Prices built from a row therefore keep whatever precision AdjustPriceToDisplay returns.
        /// </summary>
        [JsonProperty]
        public double Price1
        {
            get { return _price1; }
            private set { _price1 = Math.Round(value, 2); }
        }

        [JsonProperty]
        public double Price2
        {
            get { return _price2; }
            private set { _price2 = Math.Round(value, 2); }
        }

        [JsonProperty]
        public double Price3
        {
            get { return _price3; }
            private set { _price3 = Math.Round(value, 2); }
        }

        [JsonProperty]
        public double Price4
        {
            get { return _price4; }
            private set { _price4 = Math.Round(value, 2); }
        }

        [JsonProperty]
        public double Price5
        {
            get { return _price5; }
            private set { _price5 = Math.Round(value, 2); }
        }

        [JsonProperty]
        public double Price6
        {
            get { return _price6; }
            private set { _price6 = Math.Round(value, 2); }
        }

        [JsonProperty]
        public double Price7
        {
            get { return _price7; }
            private set { _price7 = Math.Round(value, 2); }
        }

        [JsonProperty]
        public double Price8
        {
            get { return _price8; }
            private set { _price8 = Math.Round(value, 2); }
        }

        [JsonProperty]
        public double Price9
        {
            get { return _price9; }
            private set { _price9 = Math.Round(value, 2); }
        }

        [JsonProperty]
        public double Price10
        {
            get { return _price10; }
            private set { _price10 = Math.Round(value, 2); }
        }

        [JsonProperty]
        public double Price11
        {
            get { return _price11; }
            private set { _price11 = Math.Round(value, 2); }
        }

        [JsonProperty]
        public double Price12
        {
            get { return _price12; }
            private set { _price12 = Math.Round(value, 2); }
        }

        /// <summary>
        /// One of the few public setters, so callers can enter a price and then point SelectedPrice
        /// at "WriteInPrice".
        /// </summary>
        [JsonProperty]
        public double WriteInPrice
        {
            get { return _writeInPrice; }
            set { _writeInPrice = System.Math.Round(value, 2); }
        }

        /// <summary>
        /// Must match a property name exactly, including case. For example, "price3" parses to
        /// level 3 in PopulateOrderLine, but GetSelectedPrice finds no property for it and returns
        /// 0.
        /// </summary>
        [JsonProperty]
        public string SelectedPrice
        {
            get { return _selectedPrice; }
            set { _selectedPrice = value.EvalString(); }
        }

        /// <summary>
        /// Quantity is public and rounded to 2 places. It feeds GetPotentialSale and the order-line
        /// quantity.
        /// </summary>
        [JsonProperty]
        public double Quantity
        {
            get { return _quantity; }
            set { _quantity = Math.Round(value, 2); }
        }

        [JsonProperty]
        public bool InTransit
        {
            get { return _inTransit; }
            private set { _inTransit = value; }
        }

        [JsonProperty]
        public string ManfSku
        {
            get { return _manfSku; }
            private set { _manfSku = value.EvalString(); }
        }

        /// <summary>
        /// Written and read in JSON under the name "ColorSku" rather than SupplierSku.
        /// </summary>
        [JsonProperty(PropertyName = "ColorSku")]
        public string SupplierSku
        {
            get { return _supplierSku; }
            private set { _supplierSku = value.EvalString(); }
        }

        /// <summary>
        /// Active is true when the stored product status is 0.
        /// </summary>
        [JsonProperty]
        public bool Active
        {
            get { return _active; }
            private set { _active = value; }
        }


        [JsonProperty]
        public bool ColorActive
        {
            get { return _colorActive; }
            private set { _colorActive = value; }
        }

        /// <summary>
        /// Read only for non-roll rows that are not services; it stays 0 otherwise.
        /// </summary>
        [JsonProperty]
        public double BuyConversion
        {
            get { return _buyConversion; }
            private set { _buyConversion = Math.Round(value, 2); }
        }

        [JsonProperty]
        public string BuyUnit
        {
            get { return _buyUnit; }
            private set { _buyUnit = value.EvalString(); }
        }

        [JsonProperty]
        public double SellConversion
        {
            get { return _sellConversion; }
            private set
            {
                _sellConversion = Math.Round(value, 2);
            }
        }

        [JsonProperty]
        public string SellUnit
        {
            get { return _sellUnit; }
            private set { _sellUnit = value.EvalString(); }
        }

        [JsonProperty]
        public double ActualLength
        {
            get { return _actualLength; }
            private set { _actualLength = Math.Round(value, 2); }
        }

        [JsonProperty]
        public double ActualWidth
        {
            get { return _actualWidth; }
            private set { _actualWidth = Math.Round(value, 2); }
        }

        [JsonProperty]
        public string ActualWidthUnits
        {
            get { return _actualWidthUnits; }
            private set { _actualWidthUnits = value.EvalString(); }
        }

        [JsonProperty]
        public double PatternLength
        {
            get { return _patternLength; }
            private set { _patternLength = Math.Round(value, 2); }
        }

        [JsonProperty]
        public double PatternWidth
        {
            get { return _patternWidth; }
            private set { _patternWidth = Math.Round(value, 2); }
        }

        [JsonProperty]
        public double ItemThickness
        {
            get { return _itemThickness; }
            private set { _itemThickness = Math.Round(value, 2); }
        }

        [JsonProperty]
        public string ItemThicknessUnits
        {
            get { return _itemThicknessUnits; }
            private set { _itemThicknessUnits = value.EvalString(); }
        }

        [JsonProperty]
        public double ItemLength
        {
            get { return _itemLength; }
            private set { _itemLength = Math.Round(value, 2); }
        }

        [JsonProperty]
        public double ItemWidth
        {
            get { return _itemWidth; }
            private set { _itemWidth = Math.Round(value, 2); }
        }

        [JsonProperty]
        public double CutGap
        {
            get { return _cutGap; }
            private set { _cutGap = Math.Round(value, 2); }
        }

        [JsonProperty]
        public double WasteFactor
        {
            get { return _wasteFactor; }
            private set { _wasteFactor = Math.Round(value, 2); }
        }

        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), WasteFactorTypeFlag.Units)]
        public WasteFactorTypeFlag WasteFactorType
        {
            get { return _wasteFactorType; }
            private set { _wasteFactorType = value; }
        }

        [JsonProperty]
        public double SeamWidth
        {
            get { return _seamWidth; }
            private set { _seamWidth = Math.Round(value, 2); }
        }

        [JsonProperty]
        public double Drop
        {
            get { return _drop; }
            private set { _drop = Math.Round(value, 2); }
        }

        [JsonProperty]
        public bool SampleTaken
        {
            get { return _sampleTaken; }
            set { _sampleTaken = value; }
        }

        [JsonProperty]
        public string Note
        {
            get { return _note; }
            set { _note = value.EvalString(); }
        }

        [JsonProperty]
        public string Area
        {
            get { return _area; }
            set { _area = value.EvalString(); }
        }

        [JsonProperty]
        public string AreaNote
        {
            get { return _areaNote; }
            set { _areaNote = value.EvalString(); }
        }

        [JsonProperty]
        public int AllowedTSeams
        {
            get { return _allowedTSeams; }
            private set { _allowedTSeams = value; }
        }

        /// <summary>
        /// Hidden from both Json.NET and JavaScriptSerializer. JSON carries the EstimatingUnits
        /// string instead.
        /// </summary>
        [ScriptIgnore, JsonIgnore]
        public Model.Flags.EstimatingUnits EstimatingUnitsFlag
        {
            get { return _estimatingUnits; }
            private set { _estimatingUnits = value; }
        }

        /// <summary>
        /// Exposes the enum as "CM" for Metric and "IN" for anything else.
        /// </summary>
        [JsonProperty]
        public string EstimatingUnits
        {
            get
            {
                if (_estimatingUnits == Model.Flags.EstimatingUnits.Metric)
                    return "CM";
                return "IN";
            }
            private set
            {
                // Comparison ignores case, so "cm" or "CM" select Metric and any other text,
                // including "in", selects Imperial.
                _estimatingUnits = value.EvalString().ToLower() == "cm" ? Model.Flags.EstimatingUnits.Metric : Model.Flags.EstimatingUnits.Imperial;
            }
        }

        /// <summary>
        /// MeasureProduct is not serialized, so a product rebuilt from JSON has
        /// MeasureProductFlag.No regardless of the database.
        /// </summary>
        [ScriptIgnore, JsonIgnore]
        public MeasureProductFlag MeasureProduct
        {
            get { return _measureProduct; }
            set { _measureProduct = value; }
        }

        [JsonProperty]
        public double RollPrice
        {
            get { return _rollPrice; }
            private set { _rollPrice = value; }
        }

        [JsonProperty]
        public double CutPrice
        {
            get { return _cutPrice; }
            private set { _cutPrice = value; }
        }

        [JsonProperty]
        public bool CutSquare
        {
            get { return _cutSquare; }
            private set { _cutSquare = value; }
        }

        [JsonProperty]
        public string CutGapType
        {
            get { return _cutGapType; }
            private set { _cutGapType = value; }
        }

        /// <summary>
        /// SoftReserves is null for non-inventory products, and the null is serialized as is.
        /// </summary>
        [JsonProperty]
        public List<SoftReserve> SoftReserves
        {
            get { return _softReserves; }
            private set { _softReserves = value; }
        }

        /// <summary>
        /// AvailableWithReserves is stored as computed, with no rounding in the setter.
        /// </summary>
        [JsonProperty]
        public double AvailableWithReserves
        {
            get { return _availableWithReserves; }
            private set { _availableWithReserves = value; }
        }

        [JsonProperty]
        public double LengthWithReserves
        {
            get { return _lengthWithReserves; }
            private set { _lengthWithReserves = value; }
        }

        [JsonProperty]
        public bool OnOrder
        {
            get { return _onOrder; }
            private set { _onOrder = value; }
        }

        [JsonProperty]
        public double Load
        {
            get { return _load; }
            private set { _load = value; }
        }

        [JsonProperty]
        public double FreightFactor
        {
            get { return _freightFactor; }
            private set { _freightFactor = value; }
        }

        [JsonProperty]
        public double MSRP
        {
            get { return _msrp; }
            private set { _msrp = value; }
        }

        [JsonProperty]
        public string ECSenderId
        {
            get { return _ecSenderId; }
            private set { _ecSenderId = value; }
        }

        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), ProductEntryType.Unkown)]
        public ProductEntryType EntryType
        {
            get { return _entryType; }
            private set { _entryType = value; }
        }

        [JsonProperty]
        public string InputDate
        {
            get { return _inputDate; }
            private set { _inputDate = value; }
        }

        /// <summary>
        /// The property name differs from the backing field _transactionData, which is filled from
        /// the TransDate column.
        /// </summary>
        [JsonProperty]
        public string TransactionDate
        {
            get { return _transactionData; }
            private set { _transactionData = value; }
        }

        [JsonProperty]
        public int MinPlankLength
        {
            get { return _minPlankLength; }
            private set { _minPlankLength = value; }
        }

        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), WasteRotationFlag.None)]
        public WasteRotationFlag WasteRotation
        {
            get { return _wasteRotation; }
            private set { _wasteRotation = value; }
        }

        [JsonProperty]
        public int CutIncrement
        {
            get { return _cutIncrement; }
            private set { _cutIncrement = value; }
        }

        /// <summary>
        /// FullPONumber holds the trimmed PO text from the row. PONumber and POLine hold its two
        /// parts.
        /// </summary>
        [JsonProperty]
        public string FullPONumber
        {
            get { return _fullPoNumber; }
            private set { _fullPoNumber = value; }
        }

        [JsonProperty]
        public string PONumber
        {
            get { return _poNumber; }
            private set { _poNumber = value; }
        }

        [JsonProperty]
        public int POLine
        {
            get { return _poLine; }
            private set { _poLine = value; }
        }

        [JsonProperty]
        public string Sidemark
        {
            get { return _sidemark; }
            private set { _sidemark = value; }
        }

        [JsonProperty]
        public string Comments
        {
            get { return _comments; }
            private set { _comments = value; }
        }

        [JsonProperty]
        public double InitialAmount
        {
            get { return _initialAmount; }
            private set { _initialAmount = value; }
        }

        [JsonProperty]
        public Date PromiseDate
        {
            get { return _promiseDate; }
            private set { _promiseDate = value; }
        }

        [JsonProperty]
        public double LoadPercent
        {
            get { return _loadPercent; }
            private set { _loadPercent = value; }
        }

        /// <summary>
        /// These ID properties hold the ECproductID, ECSizeID, ECColorID and ECUniqueID columns in
        /// that order of columns 79 to 82.
        /// </summary>
        [JsonProperty]
        public string ProductInstanceID { get; private set; }
        [JsonProperty]
        public string ProductInstanceColorID { get; private set; }
        [JsonProperty]
        public string ProductInstanceSizeID { get; private set; }
        [JsonProperty]
        public string ECUniqueId { get; private set; }

        [JsonProperty]
        public double ColorBuyConversion
        {
            get { return _colorBuyConversion; }
            private set
            {
                _colorBuyConversion = value;
            }
        }

        [JsonProperty]
        public double ColorSellConversion
        {
            get { return _colorSellConversion; }
            private set
            {
                _colorSellConversion = value;
            }
        }

        [JsonProperty]
        public bool IsInventoryCosted
        {
            get { return _isInventoryCosted; }
            private set
            {
                _isInventoryCosted = value;
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Get the notes of the product/service or of the roll or item inventory
        /// </summary>
        /// <param name="asHtml"></param>
        /// <returns></returns>
        public string GetNotes(bool asHtml)
        {
            // Types other than ProductService and Inventory get an empty string.
            string note = "";
            if (_productType == ProductType.ProductService)
            {
                note = CommentsBuffer.GetProductServiceNote(_seqNum, asHtml);
            }
            else if (_productType == ProductType.Inventory)
            {
                // Roll notes are keyed by SeqNum and item notes by SysRefNum, matching how the two
                // inventory kinds are identified.
                if (_isRollGood)
                    note = CommentsBuffer.GetRollInventoryNote(_seqNum, asHtml);
                else
                    note = CommentsBuffer.GetItemInventroyNote(_sysRefNum, asHtml);
            }
            return note;
        }
        /// <summary>
        /// If the product is a bundle return a list bundle products and there sequence number with quantites
        /// </summary>
        /// <returns></returns>
        public List<ProductBundle> GetBundledProducts()
        {
            // Only the Product type has bundles; services and inventory get an empty list. The
            // lookup uses both the price-list and color sequence numbers.
            if (_productType == ProductType.Product)
                return ProductBundle.Get(_seqNum, _colorSeqNum);

            return new List<ProductBundle>();
        }

        /// <summary>
        /// If the product is a template return a list template products and there sequence number with quantites
        /// </summary>
        /// <returns></returns>
        public List<ProductTemplate> GetTemplateProducts()
        {
            // Templates follow the same rule as bundles: only the Product type is looked up.
            if (_productType == ProductType.Product)
                return ProductTemplate.Get(_seqNum, _colorSeqNum);

            return new List<ProductTemplate>();
        }

        public double GetPotentialSale()
        {
            // Example: Quantity 3 with SelectedPrice "Price2" and Price2 12.50 gives 37.5. An
            // unresolvable selection gives 0.
            return _quantity * GetSelectedPrice();
        }
        #endregion Methods
        #region Build
        public Model.Composite.OrderLine PopulateOrderLine(Order order)
        {
            // AddOrderLine on the order supplies the line, which the second overload then fills.
            var orderLine = order.AddOrderLine();
            return PopulateOrderLine(order, orderLine);
        }

        public Model.Composite.OrderLine PopulateOrderLine(Order order, OrderLine orderLine)
        {
            
            // The order's Inv_Num is copied only when it is not blank, so a line passed in keeps
            // its own value otherwise.
            if (!string.IsNullOrWhiteSpace(order.Inv_Num))
            {
                orderLine.Inv_Num = order.Inv_Num;
            }

            orderLine.Pr_Code = _prCode;
            orderLine.Style = _styleName;
            orderLine.Supplier = _supplier;
            orderLine.Color = _color;
            orderLine.Roll_Item_Num = _rollNum;
            // Services place their style number in Roll_Item_Num and always link the price-list
            // sequence number.
            if (_productType == ProductType.Service)
            {
                orderLine.Roll_Item_Num = _styleNum;
                orderLine.PriceListSeqNum = _seqNum;
            }
            else
            {
                // Non-roll products use the style number as Style and inventory items use the roll
                // or item number. Roll goods leave Style empty.
                if (!_isRollGood)
                    orderLine.Style = (_productType == ProductType.Product) ? _styleNum : _rollNum;
                else
                    orderLine.Style = "";
                // Only the Product type links back to the price list; inventory lines get 0.
                orderLine.PriceListSeqNum = (_productType == ProductType.Product) ? _seqNum : 0;
            }
            orderLine.Qty = _quantity;
            orderLine.Width = UnitQuantityConversionHelper.GetWidth(_width);
            // The gross cost is the currently selected price, resolved through GetSelectedPrice.
            orderLine.Grs_Cost = GetSelectedPrice();
            try
            {
                // The level number is the text after "price", ignoring case. Examples: "Price10"
                // gives 10, "WriteInPrice" gives 0, and "Price" alone makes Convert.ToByte fail on
                // an empty string, so the catch gives 0.
                string levelStr = _selectedPrice.ToLower();
                if (levelStr.StartsWith("price"))
                    orderLine.PriceLevel = Convert.ToByte(levelStr.Substring(5));
                else
                    orderLine.PriceLevel = 0;
            }
            catch (Exception)
            {
                orderLine.PriceLevel = 0;
            }

            orderLine.Units = _units;
            orderLine.InternalNote.Html = _note;
            orderLine.ColorSeqNum = _colorSeqNum;
            // The overhead margin comes from the standard value in system configuration, not from
            // the product.
            orderLine.OverheadMarginPercent = DbLogon.SystemConfiguration.OrderEntry.StandardOverheadMargin;

            // Create a corresponding workorder line for this order line
            Model.Composite.WorkOrderLine workOrderLine = orderLine.AddWorkOrderLine();
            // The work-order line is filled only when AddWorkOrderLine returns one.
            if (workOrderLine != null)
            {
                workOrderLine.Area = _area;
                workOrderLine.Note.Html = _areaNote;
                // These values are copied from the order line after it has been filled, so the
                // Style chosen above is carried over.
                workOrderLine.Qty = orderLine.Qty;
                workOrderLine.Style = orderLine.Style;
                workOrderLine.Units = orderLine.Units;
                workOrderLine.Pr_Code = orderLine.Pr_Code;
                workOrderLine.Color = orderLine.Color;
            }

            return orderLine;
        }
        #endregion Build
        #region Price
        public double GetSelectedPrice()
        {
            try
            {
                // The price is found by reflection on the property named in _selectedPrice. An
                // unknown name makes GetProperty return null, and the resulting exception is
                // logged and turned into 0.
                return (double)GetType().GetProperty(_selectedPrice).GetValue(this, null);
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Unkown price level '{0}'", _selectedPrice);
                return 0;
            }
        }
        #endregion

        #region Object Overrides
        public override string ToString()
        {
            // Example: style "Oak" with an empty color gives "Oak" with no trailing space.
            return (_styleName + " " + _color).Trim();
        }

        public override bool Equals(object obj)
        {
            if (obj != null && obj is Product)
            {
                Product p = (Product)obj;
                // Identity is the product code plus SeqNum and SysRefNum. Quantity, price and
                // notes do not affect equality.
                return p.ProductCode == this._prCode && p.SeqNum == this._seqNum && p.SysRefNum == this._sysRefNum;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // The three values are joined as text before hashing; for example, "12", 3 and 0 give
            // "1230". Equal products therefore always produce equal hashes.
            return (_prCode + _seqNum + _sysRefNum).GetHashCode();
        }
        #endregion

        #region Static

        #region Static Fields

        /// <summary>
        /// The select list for price-list products, one row per color through the left joins. The
        /// {0} slot after SELECT is filled with an empty string by every caller here. Constant
        /// columns such as Roll_Num, Lot and Avail keep the column order identical to INVENTORY.
        /// </summary>
        public static string PRODUCTS = "SELECT {0} P.[SeqNum],0 AS [SysRefNum],P.[Pr_Code] AS [Pr_Code],P.[Store_Code] AS [Store],P.[Private_Style],P.[PrivStyleNum],ISNULL(CD.[PrivateColor],'') AS [PrivateColor],ISNULL(CA.[PrivColorNum],'') AS [PrivColorNum],ISNULL(CD.[ColorSeqNum],0) AS [ColorSeqNum],P.[Units],P.[Supplier],P.[Manufacturer],'' AS [Roll_Num],'' AS [Lot],CAST(0.0 AS FLOAT) AS [Unit_Price],ISNULL(CAST(RA.[RollWIdth] AS varchar),'') AS [Width],ISNULL(CAST(RA.RollLength as varchar),'') AS [Length],CAST(0.0 AS FLOAT) AS [Avail],'' AS [Location],P.[Price1],P.[Price2],P.[Price3],P.[Price4],P.[Price5],P.[Price6],P.[Price7],P.[Price8],P.[Price9],P.[Price10],P.[Price11],P.[Price12],ISNULL(S.[Manf_SKU],'') AS [Manf_SKU],ISNULL(S.[SKU],'') AS [Color_SKU] ,CAST(A.[Status] AS INT) AS [Status],A.[BuyConversion],A.[BuyUnit],A.[SellConversion],A.[SellUnit],P.[ActLength],P.[ActWidth],P.[ActWidthUnits],P.[PatternLength],P.[PatternWidth],A.[ItemThickness],A.[ThicknessUOM],P.[ItemLength],P.[ItemWidth],COALESCE(RA.[CutGap], CAST(0.0 AS FLOAT)) AS [CutGap],COALESCE(P.[WasteFactor], CAST(0.0 AS FLOAT)) AS [WasteFactor],COALESCE(RA.[SeamWidth], CAST(0.0 AS FLOAT)) AS [SeamWidth],COALESCE(P.[PatternDrop], CAST(0.0 AS FLOAT)) AS [PatternDrop],P.[EstimatingUOM],P.[MeasureProduct],P.[TSeams],P.[Roll_Price],P.[Cut_Price],COALESCE(RA.[CutSquare],CAST(0 AS TINYINT)) AS [CutSquare], COALESCE(RA.[CutGapType],CAST('' AS VARCHAR)) AS [CutGapType],P.[PrivLabelCo],CAST(COALESCE(CA.[Status],0) AS INT) AS [ColorStatus], CAST(0 AS INT) AS [OnOrder],P.[WasteFactorType],P.[Load],P.[Freight_Factor],P.[MSRP], COALESCE(EC.[SenderID],CAST('' AS VARCHAR)) AS [SenderID],COALESCE(A.[EntryType],CAST(99 AS TINYINT)) AS [EntryType],COALESCE(A.[InputDate],CAST('' AS VARCHAR)) AS [InputDate],P.[TransDate],P.[MinPlank_Length],P.[WasteRotation],COALESCE(RA.[CutIncrement],0),CAST('' AS VARCHAR) AS [PONumber],CAST('' AS VARCHAR) AS [Sidemark],CAST('' AS VARCHAR) AS [Comments], 0 AS [PriceListSeqNum], CAST(0.0 AS FLOAT) AS [Inital_Amt],CAST('' AS VARCHAR) AS [PromiseDate], COALESCE(P.[FreeNumeric],0),P.[ECproductID],P.[ECSizeID],CAST(COALESCE(CD.[ECColorID],'') AS VARCHAR) AS [ECColorID],P.[ECUniqueID],P.[PrivStyleNum],COALESCE(CD.[BuyConversion],CAST(0.0 AS FLOAT)),COALESCE(CD.[SellConversion], CAST(0.0 AS FLOAT)), CAST(0 AS INT) AS [IsInventoryCosted] FROM [dbo].[PriceList] P WITH(NOLOCK) JOIN [dbo].[ProdAdd] A WITH(NOLOCK) ON P.[SeqNum]=A.[PriceListSeqNum] LEFT OUTER JOIN [dbo].[ColorAdd] CA WITH(NOLOCK) ON P.[SeqNum]=CA.[PriceListSeqNum] LEFT OUTER JOIN [dbo].[ColorDesc] CD WITH(NOLOCK) ON CD.[ColorSeqNum]=CA.[ColorSeqNum] LEFT OUTER JOIN [dbo].[SKU] S WITH(NOLOCK) ON CA.[ColorSeqNum]=S.[ColorSeqNum] LEFT OUTER JOIN [dbo].[RollAdd] RA WITH(NOLOCK) ON P.[SeqNum]=RA.[PriceListSeqNum] LEFT OUTER JOIN [dbo].[PriceEc] EC WITH(NOLOCK) ON P.[SeqNum]=EC.[PriceListSeqNum] ";
        /// <summary>
        /// The inventory select over CombineInv. For product codes 1 and 2 the values come from
        /// RollInventory, otherwise from ItemInventory. OnOrder is 1 when Date_Rcvd is empty and
        /// IsInventoryCosted is 1 when Inv_Num is set. The PurOrder join matches a PO number with a
        /// 4-digit padded line, so PoNum "12345678" and PoLine 3 match "123456780003".
        /// </summary>
        public static string INVENTORY = "SELECT C.[SeqNum],C.[SysRefNum],C.[Pr_code],C.[Store],C.[Style] AS [Private_Style],C.[Style_Num] AS [PrivStyleNum],C.[Color] AS [PrivateColor],CASE WHEN CAST(C.[Pr_code] AS INT) IN (1,2) THEN 	COALESCE(R.[ColorNum],'') ELSE 	COALESCE(I.[ColorNum],'')END AS [PrivColorNum],C.[ColorSeqNum],C.[Units],C.[Supplier],C.[Manf],C.[Roll_Num],C.[Lot],C.[Unit_Price],C.[Width],C.[Length],C.[Avail],C.[Location],COALESCE(P.[Price1],0.0) AS [Price1],COALESCE(P.[Price2],0.0) AS [Price2],COALESCE(P.[Price3],0.0) AS [Price3],COALESCE(P.[Price4],0.0) AS [Price4],COALESCE(P.[Price5],0.0) AS [Price5],COALESCE(P.[Price6],0.0) AS [Price6],COALESCE(P.[Price7],0.0) AS [Price7],COALESCE(P.[Price8],0.0) AS [Price8],COALESCE(P.[Price9],0.0) AS [Price9],COALESCE(P.[Price10],0.0) AS [Price10],COALESCE(P.[Price11],0.0) AS [Price11],COALESCE(P.[Price12],0.0) AS [Price12],'' AS[Manf_SKU],'' AS [Color_SKU], 0 AS [Status],COALESCE(A.[BuyConversion],CAST(0.0 AS FLOAT)) AS [BuyConversion],COALESCE(A.[BuyUnit],'') AS [BuyUnit],COALESCE(A.[SellConversion], CAST(0.0 AS FLOAT)) AS [SellConversion],COALESCE(A.[SellUnit],'') AS [SellUnit],CAST(0.0 AS FLOAT) AS [ActLength], CAST(0.0 AS FLOAT) AS [ActWidth],CAST('' AS VARCHAR) AS [ActWidthUnits],CAST(0.0 AS FLOAT) AS [PatternLength],CAST(0.0 AS FLOAT) AS [PatternWidth],CAST(0.0 AS FLOAT) AS [ItemThickness],CAST('' AS VARCHAR) AS [ThicknessUOM],CAST('' AS VARCHAR) AS [ItemLength],CAST('' AS VARCHAR) AS [ItemWidth],CAST(0.0 AS FLOAT) AS [CutGap],CAST(0.0 AS FLOAT) AS [WasteFactor],CAST(0.0 AS FLOAT) AS [SeamWidth],CAST(0.0 AS FLOAT) AS [Drop],CAST('' AS VARCHAR) AS [EstimatingUOM], CAST(0 AS TINYINT) AS [MeasureProduct],0 AS [AllowedTSeams],COALESCE(R.[Grs_Cost],0) AS [RollGrossCost], COALESCE(I.[Grs_Cost],0) AS [ItemGrossCost], CAST(0 AS TINYINT) AS [CutSquare],CAST('' AS VARCHAR) AS [CutGapType],CASE WHEN CAST(C.[Pr_code] AS INT) IN (1,2) THEN COALESCE(R.[PrivLabelCo],'') ELSE COALESCE(I.[PrivLabelCo],'') END AS[PrivLabelCo],0 AS[ColorStatus], CAST((CASE C.[Date_Rcvd] WHEN '' THEN 1 ELSE 0 END) AS INT) AS [OnOrder],CAST('U' AS CHAR) AS [WasteFactorType],CASE WHEN CAST(C.[Pr_code] AS INT) IN (1,2) THEN 	COALESCE(R.[Load], CAST(0.0 AS FLOAT)) ELSE 	COALESCE(I.[Load], CAST(0.0 AS FLOAT)) END AS [Load],CASE WHEN CAST(C.[Pr_code] AS INT) IN (1,2) THEN 	COALESCE(R.[Freight], CAST(0.0 AS FLOAT)) ELSE 	COALESCE(I.[Freight], CAST(0.0 AS FLOAT)) END AS [Freight_Factor],COALESCE(P.[MSRP], CAST(0.0 AS FLOAT)) AS [MSRP],COALESCE(EC.[SenderID], CAST('' AS VARCHAR)) AS [SenderID],COALESCE(A.[EntryType],CAST(99 AS TINYINT)) AS [EntryType],COALESCE(A.[InputDate],CAST('' AS VARCHAR)) AS [InputDate],COALESCE(P.[TransDate],CAST('' AS VARCHAR)) AS [TransDate],COALESCE(P.[MinPlank_Length], CAST(0 AS INT)) AS [MinPlank_Length],COALESCE(P.[WasteRotation], CAST(0 AS INT)) AS [WasteRotation],CAST(0 AS INT) AS [CutIncrement],CASE WHEN CAST(C.[Pr_code] AS INT) IN (1,2) THEN 	COALESCE(R.[PONumber], '') ELSE 	COALESCE(I.[PONumber], '') END AS[PONumber], CASE WHEN CAST(C.[Pr_code] AS INT) IN (1,2) THEN 	COALESCE(R.[Sidemark], '') ELSE 	COALESCE(I.[Sidemark], '') END AS[Sidemark], CASE WHEN CAST(C.[Pr_code] AS INT) IN (1,2) THEN 	COALESCE(R.[Comments], '') ELSE 	COALESCE(I.[Comments], '') END AS [Comments],C.[PriceListSeqNum],C.[Inital_Amt],COALESCE(PR.[PromiseDate], '') AS [PromiseDate],Cast(0.0 as Float),CAST(COALESCE(P.[ECproductID],'') AS VARCHAR) AS [ECproductID],CAST(COALESCE(P.[ECSizeID],'') AS VARCHAR) AS [ECSizeID],CAST(COALESCE(CD.[ECColorID],'') AS VARCHAR) AS [ECColorID],CAST(COALESCE(P.[ECUniqueID],'') AS VARCHAR) AS [ECUniqueID],COALESCE(P.[PrivStyleNum],CAST('' AS VARCHAR)) AS [PrivStyleNum],CAST(0.0 AS FLOAT) AS [BuyConversion], CAST(0.0 AS FLOAT) AS [SellConversion], CAST((CASE C.[Inv_Num] WHEN '' THEN 0 ELSE 1 END) AS INT) AS [IsInventoryCosted] FROM [dbo].[CombineInv] C WITH(NOLOCK) LEFT OUTER JOIN [dbo].[PriceList] P WITH(NOLOCK) ON P.[SeqNum]= C.[PriceListSeqNum] LEFT OUTER JOIN [dbo].[ProdAdd] A WITH(NOLOCK) ON A.[PriceListSeqNum]= C.[PriceListSeqNum] LEFT OUTER JOIN [dbo].[ColorAdd] CA WITH(NOLOCK) ON P.[SeqNum]=CA.[PriceListSeqNum] AND C.[ColorSeqNum]=CA.[ColorSeqNum] LEFT OUTER JOIN [dbo].[ColorDesc] CD WITH(NOLOCK) ON CD.[ColorSeqNum]=CA.[ColorSeqNum] LEFT OUTER JOIN [dbo].[RollInventory] R WITH(NOLOCK) ON C.[SysRefNum]=R.[SeqNum] LEFT OUTER JOIN [dbo].[ItemInventory] I WITH(NOLOCK) ON C.[SysRefNum]=I.[SystemRefNum] AND C.[SeqNum]=I.[SeqNum] LEFT OUTER JOIN [dbo].[PriceEc] EC WITH(NOLOCK) ON P.[SeqNum]= EC.[PriceListSeqNum] LEFT OUTER JOIN [dbo].[PurOrder] PR WITH(NOLOCK) ON PR.[Status] != 'S' AND R.[PONumber]=CONCAT(PR.[PoNum], RIGHT(CONCAT('0000', PR.[PoLine]), 4)) OR I.[PONumber]=CONCAT(PR.[PoNum], RIGHT(CONCAT('0000', PR.[PoLine]), 4))";
        #endregion Static Fields

        #region Static Methods

        #region Freight (to be rolled into other functions)

        /// <summary>
        /// Get Freight_factor for a product
        /// </summary>
        /// <param name="seqnum">product seqnum</param>
        /// <returns></returns>
        public static double GetFreightFactor(int seqnum)
        {
            // Any failure, including a database error, gives 0. When the query returns nothing,
            // the ExecuteScalar call is given 0 as the fallback value.
            double prodfact;
            try
            {
                using (SqlCommand com = DbLogon.SqlCommand)
                {
                    com.CommandText = "SELECT Freight_Factor FROM [dbo].[PriceList] WITH(NOLOCK) WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(com, "@SeqNum", seqnum);
                    prodfact = SqlHelper.ExecuteScalar(com, 0d);
                }
            }
            catch (Exception)
            {
                prodfact = 0;
            }
            return prodfact;
        }

        /// <summary>
        /// Create inital product cost for use in freight calc
        /// </summary>
        /// <param name="inInvSeqNum"></param>
        /// <param name="inProdType">Flag.InventoryType.Roll or Flag.InventoryType.Item</param>
        /// <param name="inCostType"></param>
        private static void CreateProdCostRec(int inInvSeqNum, InventoryType inProdType, int inCostType)
        {
            // decimalplaces is 1, or 9 when square-foot calculations are on and the inventory type
            // is Roll.
            int decimalplaces = 1;
            if (DbLogon.SystemConfiguration.CommonSettings.SquareFootCalculations && inProdType.Equals(InventoryType.Roll))
                decimalplaces = 9;

            using (SqlCommand com = DbLogon.SqlCommand)
            {
                // Inserts one ProdCost row built from the PriceList row whose SeqNum is
                // inInvSeqNum, copying its Roll_Price as the cost. DateFrom is set to now and
                // DateTo is left empty. If no PriceList row matches, nothing is inserted.
                com.CommandText = "INSERT INTO [dbo].[ProdCost] ([PriceListSeqNum],[ColorSeqNum],[CostType],[Cost],[MinQty],[DateFrom],[DateTo],[Comment],[InsertDateTime],[ModifyDateTime]) SELECT [SeqNum],16,@CostType,Roll_Price,@MinQty,@DateFrom,'','ZENLAVO Created Inital Cost',GetDate(),GetDate() FROM [dbo].[Pricelist] WITH(NOLOCK) WHERE [SeqNum]=@InvSeqNum";
                com.Parameters.AddWithValue("@InvSeqNum", inInvSeqNum);
                // With integer division this passes 1 when decimalplaces is 1 and 0 when it is 9.
                com.Parameters.AddWithValue("@MinQty", 1 / decimalplaces);
                com.Parameters.AddWithValue("@DateFrom", Date.Now.ToString());
                com.Parameters.AddWithValue("@CostType", inCostType);
                SqlHelper.ExecuteInsert(com);
            }
        }
        #endregion Freight (to be rolled into other functions)

        #region Measure
        public static bool SetClearMeasureProductFlag(Dictionary<int, bool> changes)
        {
            // An empty dictionary runs no statement and returns true.
            bool result = true;
            try
            {
                List<int> setFlag = new List<int>();
                List<int> clearFlag = new List<int>();

                //Split dictionary intwo to lists we can use for queries
                foreach (var kvp in changes)
                {
                    // Example: {5: true, 8: false, 9: true} sets the flag for 5 and 9 and clears
                    // it for 8.
                    if (kvp.Value)
                        setFlag.Add(kvp.Key);
                    else
                        clearFlag.Add(kvp.Key);
                }

                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    //Set measure flags to true for sequnece numbers in setFlag list
                    if (setFlag.Count > 0)
                    {
                        command.CommandText = "UPDATE [dbo].[PriceList] SET [MeasureProduct]=1 WHERE ";
                        SqlHelper.AddSqlInClause(command, "@P", "[SeqNum]", setFlag, false, false);
                        // result starts true, so after this it reflects only the set statement.
                        result &= SqlHelper.ExecuteUpdate(command);
                    }
                    //Set measure flags to false for sequnece numbers in clearFlag list
                    if (result && clearFlag.Count > 0)
                    {
                        // Both statements use the same "@P" parameter prefix, so the previous
                        // parameters are removed before the IN clause is built again.
                        command.Parameters.Clear();
                        command.CommandText = "UPDATE [dbo].[PriceList] SET [MeasureProduct]=0 WHERE ";
                        SqlHelper.AddSqlInClause(command, "@P", "[SeqNum]", clearFlag, false, false);
                        result &= SqlHelper.ExecuteUpdate(command);
                    }
                }
            }
            catch (Exception)
            {
                // An exception reports false even if the set statement already changed rows.
                result = false;
            }
            return result;
        }
        #endregion Measure

        #region Query Products
        public static Dictionary<string, List<Product>> QueryProductsColors(QueryParameters queryParameters)
        {
            // The dictionary is keyed by style name with one list of color rows per product. For
            // the inventory category it has a single key holding every inventory row.
            var productDic = new Dictionary<string, List<Product>>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // A category matching the inventory name, ignoring case, takes a separate
                    // query and returns early. Every other category searches the price list.
                    if (queryParameters.Category != null && queryParameters.Category.ToLower() == Model.Query.ParameterNames.INVENTORY.Name())
                    {
                        productDic.Add(Model.Query.ParameterNames.INVENTORY.Name(), new List<Product>());
                        // The find view is joined on "SysRefNum|SeqNum" text; for example,
                        // SysRefNum 42 and SeqNum 7 match "42|7".
                        command.CommandText = INVENTORY +
                            " JOIN [dbo].[rf_fv_OECombinedInv] SV WITH(NOLOCK) ON SV.[FindSysRefNum]= CAST(C.[SysRefNum] AS varchar) + '|' + CAST(C.[SeqNum]  AS varchar) ";
                        // The conditions appended next begin with AND, so the text written by
                        // AddParametersToSql must leave an open WHERE clause for them.
                        queryParameters.AddParametersToSql(command, " SV.[FindCol]", "@QPToken", true);
                        // Unless configuration allows on-order inventory, rows without a received
                        // date are excluded.
                        if (!DbLogon.SystemConfiguration.OrderEntry.DisplayOnOrderInventory)
                        {
                            command.CommandText += " AND C.[Date_Rcvd]!='' ";
                        }
                        // Three parameter names are accepted for the product code, checked in this
                        // order. Only the first one present is applied, as a LIKE on the "PC:"
                        // find token.
                        if (queryParameters.HasParameter(ParameterNames.PRODUCT_CODE))
                        {
                            command.CommandText += " AND [FindCol] LIKE @QPPrCode";
                            SqlHelper.AddWithValue(command, "@QPPrCode", SqlDbType.VarChar, QueryParameters.FormatSearchString(("PC:" + queryParameters.GetParameter(ParameterNames.PRODUCT_CODE, ""))));
                        }
                        else if (queryParameters.HasParameter(ParameterNames.PR_CODE))
                        {
                            command.CommandText += " AND [FindCol] LIKE @QPPrCode";
                            SqlHelper.AddWithValue(command, "@QPPrCode", SqlDbType.VarChar, QueryParameters.FormatSearchString(("PC:" + queryParameters.GetParameter(ParameterNames.PR_CODE, ""))));
                        }
                        else if (queryParameters.HasParameter(ParameterNames.PC))
                        {
                            command.CommandText += " AND [FindCol] LIKE @QPPrCode";
                            SqlHelper.AddWithValue(command, "@QPPrCode", SqlDbType.VarChar, QueryParameters.FormatSearchString(("PC:" + queryParameters.GetParameter(ParameterNames.PC, ""))));
                        }
                        // Active-only here requires the parameter to be present and true. The
                        // condition drops rows that are used up with nothing reserved or
                        // available; for example, initial 10, used 10, reserved 0 and available 0
                        // is dropped, but the same row with 2 reserved is kept.
                        if (queryParameters.HasParameter(ParameterNames.ACTIVE_ONLY) && queryParameters.GetParameter(ParameterNames.ACTIVE_ONLY, true))
                        {
                            command.CommandText += " AND (NOT ((C.[Inital_Amt]<=0 OR C.[Used]>=C.[Inital_Amt]) AND C.[Resv]=0 AND C.[Avail]=0)) ";
                        }
                        string location = queryParameters.GetParameter(ParameterNames.LOCATION, "");
                        if (!string.IsNullOrWhiteSpace(location))
                        {
                            command.CommandText += " AND (I.[Location]=@Location OR R.[Location]=@Location) ";
                            SqlHelper.AddWithValue(command, "@Location", location);
                        }
                        // -99 marks "no store given", so only an explicit store adds the filter on
                        // either inventory table.
                        int store = queryParameters.GetParameter(ParameterNames.STORE, -99);
                        if (store != -99)
                        {
                            command.CommandText += " AND (I.[Store]=@Store OR R.[Store]=@Store) ";
                            SqlHelper.AddWithValue(command, "@Store", store);
                        }

                        // The store list comes from StoreUse.GetFilteredStores, starting from the
                        // STORE_CODE parameter with -1 as the default. An empty list adds no
                        // filter.
                        List<int> storeCodes = Model.Types.StoreUse.GetFilteredStores(false, queryParameters.GetParameter(ParameterNames.STORE_CODE, -1));
                        if (storeCodes.Count > 0)
                            SqlHelper.AddSqlInClause(command, "@STF", "C.[Store]", storeCodes, true);

                        // Each e-commerce ID filter is added only when its parameter is present
                        // and not blank.
                        if (queryParameters.HasParameter(ParameterNames.EC_PRODUCT_ID))
                        {
                            string ecProductId = queryParameters.GetParameter<string>(ParameterNames.EC_PRODUCT_ID, null);
                            if (!string.IsNullOrWhiteSpace(ecProductId))
                            {
                                command.CommandText += " AND P.[ECproductID]=@ECproductID "; 
                                SqlHelper.AddWithValue(command, "@ECproductID", ecProductId);
                            }
                        }
                        if (queryParameters.HasParameter(ParameterNames.EC_COLOR_ID))
                        {
                            string ecColorId = queryParameters.GetParameter<string>(ParameterNames.EC_COLOR_ID, null);
                            if (!string.IsNullOrWhiteSpace(ecColorId))
                            {
                                command.CommandText += " AND CD.[ECColorID]=@ECColorID ";
                                SqlHelper.AddWithValue(command, "@ECColorID", ecColorId);
                            }
                        }
                        if (queryParameters.HasParameter(ParameterNames.EC_SIZE_ID))
                        {
                            string ecSizeId = queryParameters.GetParameter<string>(ParameterNames.EC_SIZE_ID, null);
                            if (!string.IsNullOrWhiteSpace(ecSizeId))
                            {
                                command.CommandText += " AND P.[ECSizeID]=@ECSizeID ";
                                SqlHelper.AddWithValue(command, "@ECSizeID", ecSizeId);
                            }
                        }
                        // Rows are sorted by style and color, with the largest available amount
                        // first within a color.
                        command.CommandText += " ORDER BY C.[Style] ASC, C.[Color] ASC, C.[Avail] DESC";
                        using (SqlDataReader result = command.ExecuteReader())
                        {
                            while (result.Read())
                            {
                                productDic[Model.Query.ParameterNames.INVENTORY.Name()].Add(new Product(Model.Flags.ProductType.Inventory, result));
                            }
                        }
                        return productDic;
                    }


                    // The price-list path narrows products to the sequence numbers found by the
                    // search helper, which returns an empty list both for no hits and for any
                    // failure.
                    List<string> psseqnum = SmartSearchProductSeqnumFilter(queryParameters);
                    // Count is never negative, so the price-list query always runs from here.
                    if (psseqnum.Count >= 0)
                    {
                        command.Parameters.Clear();
                        command.CommandText = String.Format(PRODUCTS, "");
                        if (psseqnum.Count > 0)
                        {
                            // The list holds integers read with GetInt32 and converted to text, so
                            // they are joined straight into the IN list.
                            command.CommandText += " WHERE P.[SeqNum] IN (" + String.Join(",", psseqnum.ToArray()) + ")";
                        }
                        else
                        {
                            // WHERE 1=1 lets every later condition be appended with a leading AND.
                            command.CommandText += " WHERE 1=1 ";
                        }
                        bool filterZeroPrice = DbLogon.SystemConfiguration.OrderEntry.HideProductsWithNoPrice;
                        if (filterZeroPrice)
                        {
                            // With HideProductsWithNoPrice on, the query keeps only products whose
                            // twelve stored prices add up to more than 0.
                            command.CommandText += " AND (P.[Price1]+P.[Price2]+P.[Price3]+P.[Price4]+P.[Price5]+P.[Price6]+P.[Price7]+P.[Price8]+P.[Price9]+P.[Price10]+P.[Price11]+P.[Price12])>0";
                        }

                        // The price-list path passes true to GetFilteredStores, while the
                        // inventory path passes false.
                        List<int> storeCodes = Model.Types.StoreUse.GetFilteredStores(true, queryParameters.GetParameter(ParameterNames.STORE_CODE, -1));
                        if (storeCodes.Count > 0)
                            SqlHelper.AddSqlInClause(command, "@SSR", "P.[Store_Code]", storeCodes, true);
                        // Unlike the inventory path, active-only defaults to true here when the
                        // parameter is absent. It requires both the product status and the color
                        // status (0 when missing) to be 0.
                        if (queryParameters.GetParameter(ParameterNames.ACTIVE_ONLY, true))
                        {
                            command.CommandText += " AND A.[Status]=0 AND CAST(COALESCE(CA.[Status],0) AS INT)=0";
                        }
                        // With no search hits the query returns nothing, unless at least one
                        // non-blank e-commerce ID filter is supplied. In that case the ID filters
                        // alone select products across the whole price list.
                        bool returnNothing = psseqnum.Count == 0;
                        if (queryParameters.HasParameter(ParameterNames.EC_PRODUCT_ID))
                        {
                            string ecProductId = queryParameters.GetParameter<string>(ParameterNames.EC_PRODUCT_ID, null);
                            if (!string.IsNullOrWhiteSpace(ecProductId))
                            {
                                command.CommandText += " AND P.[ECproductID]=@ECproductID "; 
                                SqlHelper.AddWithValue(command, "@ECproductID", ecProductId);
                                returnNothing = false;
                            }
                        }
                        if (queryParameters.HasParameter(ParameterNames.EC_COLOR_ID))
                        {
                            string ecColorId = queryParameters.GetParameter<string>(ParameterNames.EC_COLOR_ID, null);
                            if (!string.IsNullOrWhiteSpace(ecColorId))
                            {
                                command.CommandText += " AND CD.[ECColorID]=@ECColorID ";
                                SqlHelper.AddWithValue(command, "@ECColorID", ecColorId);
                                returnNothing = false;
                            }
                        }
                        if (queryParameters.HasParameter(ParameterNames.EC_SIZE_ID))
                        {
                            string ecSizeId = queryParameters.GetParameter<string>(ParameterNames.EC_SIZE_ID, null);
                            if (!string.IsNullOrWhiteSpace(ecSizeId))
                            {
                                command.CommandText += " AND P.[ECSizeID]=@ECSizeID ";
                                SqlHelper.AddWithValue(command, "@ECSizeID", ecSizeId);
                                returnNothing = false;
                            }
                        }
                        if (returnNothing)
                        {
                            // 1=0 makes the query return no rows while still running it.
                            command.CommandText += " AND 1=0 ";
                        }
                        command.CommandText += " ORDER BY P.[Private_Style] ASC, [PrivateColor] ASC";

                        using (SqlDataReader result = command.ExecuteReader())
                        {
                            Product p;
                            int productsFound = 0;
                            Dictionary<int, List<Product>> colors = new Dictionary<int, List<Product>>();
                            while (result.Read())
                            {
                                // Each row is read as ProductService, so the constructor decides
                                // Service or Product from the product code.
                                p = new Product(Model.Flags.ProductType.ProductService, result);
                                // The zero-price check is repeated on the display-converted
                                // prices, so a row with non-zero stored prices can still be
                                // skipped after conversion.
                                if (filterZeroPrice &&
                                    p.Price1 == 0 && p.Price2 == 0 && p.Price3 == 0 && p.Price4 == 0 && p.Price5 == 0 &&
                                    p.Price6 == 0 && p.Price7 == 0 && p.Price8 == 0 && p.Price9 == 0 && p.Price10 == 0 &&
                                    p.Price11 == 0 && p.Price12 == 0)
                                    continue;
                                // Color rows are grouped by SeqNum, so each list holds all colors
                                // of one product in query order.
                                if (!colors.ContainsKey(p.SeqNum))
                                {
                                    colors.Add(p.SeqNum, new List<Product>());
                                    productsFound++;
                                }
                                colors[p.SeqNum].Add(p);
                            }
                                foreach (var kvp in colors)
                                {
                                    if (kvp.Value != null && kvp.Value.Count > 0)
                                    {
                                        // The key is the style name of the first color. Repeated
                                        // style names get extra trailing spaces, so a second and
                                        // third "Oak" become "Oak " and "Oak  ".
                                        string key = kvp.Value[0].StyleName;
                                    while (productDic.ContainsKey(key)) key += " ";//temporary fix for duplicate
                                        productDic.Add(key, kvp.Value);
                                    }
                                }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the partial results are dropped. The inventory key is restored for
                // the inventory category so that QueryProducts still takes its inventory branch.
                LOG.Error(ex);
                productDic = new Dictionary<string, List<Product>>();
                if (queryParameters.Category != null && queryParameters.Category.ToLower() == Model.Query.ParameterNames.INVENTORY.Name())
                {
                    productDic.Add(Model.Query.ParameterNames.INVENTORY.Name(), new List<Product>());
                }
            }
            return productDic;
        }

        /// <summary>
        /// Query products; all inventory items, or the first color of each product
        /// </summary>
        /// <param name="queryParameters"></param>
        /// <returns></returns>
        public static List<Product> QueryProducts(QueryParameters queryParameters)
        {
            var list = new List<Product>();
            try
            {
                var colorDic = QueryProductsColors(queryParameters);
                // The inventory key marks an inventory query, in which every row is returned
                // rather than one per product.
                if (colorDic.ContainsKey(Model.Query.ParameterNames.INVENTORY.Name()))
                {
                    foreach (var kvp1 in colorDic)
                    {
                        foreach (var result in kvp1.Value)
                        {
                            list.Add(result);
                        }
                    }
                    return list;
                }
                // For price-list results, only the first color row of each product is kept;
                // products without rows are skipped.
                foreach (var kvp1 in colorDic)
                {
                    if (kvp1.Value.Count > 0)
                    {
                        list.Add(kvp1.Value[0]);
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                list = new List<Product>();
            }
            return list;
        }

        #endregion Query Products

        #region Product/Color Query

        public static List<Product> QueryColors(int priceListSeqNum)
        {
            List<Product> colors = new List<Product>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // Returns every color row of one price-list product in query order, or an
                    // empty list when nothing matches or the query fails.
                    command.CommandText = String.Format(PRODUCTS, "") + " WHERE P.[SeqNum]=@SeqNum";
                    command.Parameters.AddWithValue("@SeqNum", priceListSeqNum);
                    using (SqlDataReader result = command.ExecuteReader())
                    {
                        while (result.Read())
                        {
                            var product = new Product(ProductType.ProductService, result);
                            colors.Add(product);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                colors = new List<Product>();
            }
            return colors;
        }
        #endregion Product/Color Query

        #region GetProductService
        public static Product GetProductService(int seqNum, int colorSeqNum)
        {
            Product product = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // A color sequence number of 0 or less means no color filter, and the first
                    // row returned is used, whichever color it is.
                    if (colorSeqNum <= 0)
                    {
                        command.CommandText = String.Format(PRODUCTS, "") + " WHERE P.[SeqNum]=@SeqNum";
                        command.Parameters.AddWithValue("@SeqNum", seqNum);
                    }
                    else
                    {
                        command.CommandText = String.Format(PRODUCTS, "") + " WHERE P.[SeqNum]=@SeqNum AND CD.[ColorSeqNum]=@ColorSeqNum";
                        command.Parameters.AddWithValue("@SeqNum", seqNum);
                        command.Parameters.AddWithValue("@ColorSeqNum", colorSeqNum);
                    }
                    using (SqlDataReader result = command.ExecuteReader())
                    {
                        // Only the first row is read. The result is null when no row matches or
                        // the query fails.
                        if (result.Read())
                            product = new Product(ProductType.ProductService, result);
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                product = null;
            }
            return product;
        }

        #endregion

        #region GetProductsServices
        public static List<Product> GetProductsServices(List<int> priceListSeqNums)
        {
            List<Product> products = new List<Product>();
            try
            {
                // An empty list runs no query and returns an empty list.
                if (priceListSeqNums.Count > 0)
                {
                    using (SqlCommand command = DbLogon.SqlCommand)
                    {
                        command.CommandText = String.Format(PRODUCTS, "") + " WHERE ";
                        // The IN clause follows " WHERE " directly, so AddSqlInClause is expected
                        // to write the condition without a leading AND.
                        SqlHelper.AddSqlInClause(command, "@PLNum", "P.[SeqNum]", priceListSeqNums);
                        using (SqlDataReader result = command.ExecuteReader())
                        {
                            Dictionary<int, Product> productsByPriceListSequm = new Dictionary<int, Product>();
                            while (result.Read())
                            {
                                Product p = new Product(ProductType.ProductService, result);
                                // Only the first row of each product is kept, and its color fields
                                // are cleared, so the result describes products rather than
                                // colors. Duplicate sequence numbers in the input collapse to one
                                // product.
                                if (!productsByPriceListSequm.ContainsKey(p.SeqNum))
                                {
                                    p.ColorName = "";
                                    p.ColorNum = "";
                                    p.ColorSeqNum = 0;
                                    productsByPriceListSequm.Add(p.SeqNum, p);
                                }
                            }
                            foreach (var kvp in productsByPriceListSequm)
                            {
                                products.Add(kvp.Value);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                products = new List<Product>();
            }
            return products;
        }

        #endregion GetProductsServices

        #region GetInventory
        public static Product GetInventory(int seqNum, int sysRefnum)
        {
            Product product = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // An inventory row is identified by both SysRefNum and SeqNum. Only the first
                    // match is read, and the result is null when none matches or the query fails.
                    command.CommandText = INVENTORY + " WHERE C.[SysRefNum]=@SysRefNum AND C.[SeqNum]=@SeqNum";
                    command.Parameters.AddWithValue("@SysRefNum", sysRefnum);
                    command.Parameters.AddWithValue("@SeqNum", seqNum);
                    SqlHelper.DumpSqlCommand(command);
                    using (SqlDataReader result = command.ExecuteReader())
                    {
                        if (result.Read())
                            product = new Product(ProductType.Inventory, result);
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                product = null;
            }
            return product;
        }

        #endregion GetInventory

        #region GetBundledProducts
        /// <summary>
        /// Collects each bundle line's price-list sequence number and loads product-level entries
        /// through GetProductsServices. Bundle quantities are not carried, and repeated products
        /// appear once.
        /// </summary>
        public static List<Product> GetBundledProducts(ProductBundle bundle)
        {
            List<Product> products = new List<Product>();
            try
            {
                List<int> priceListSeNums = new List<int>();
                foreach (ProductBundleLine p in bundle.BundledProducts)
                {
                    priceListSeNums.Add(p.PriceListSeqNum);
                }
                products = GetProductsServices(priceListSeNums);
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                products = new List<Product>();
            }
            return products;
        }
        #endregion

        #region GetMeasurePromTags
        public static List<Product> GetMeasureProducts(MeasureStatusFlag measureProductFlag)
        {
            List<Product> products = new List<Product>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = String.Format(PRODUCTS, "") + " WHERE P.[MeasureProduct]=@MeasureProduct";
                    // The flag is cast to byte to compare with the stored MeasureProduct value.
                    command.Parameters.AddWithValue("@MeasureProduct", (byte)measureProductFlag);
                    using (SqlDataReader result = command.ExecuteReader())
                    {
                        while (result.Read())
                        {
                            products.Add(new Product(ProductType.ProductService, result));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                products = new List<Product>();
            }
            return products;
        }

        #endregion GetMeasurePromTags

        #region GetProductForBarcode
        public static List<Product> GetProductForBarcode(string barcode)
        {
            List<Product> products = new List<Product>();
            try
            {
                // The scanned text is parsed by BarcodeReader, and its type decides which lookup
                // runs. Types not listed below return an empty list.
                var info = BarcodeReader.Read(barcode);
                switch (info.BarcodeType)
                {
                    // Pricing and PriceList barcodes run the same query, returning every color of
                    // the product sorted by color name.
                    case BarcodeType.Pricing:
                        using (SqlCommand command = DbLogon.SqlCommand)
                        {
                            command.CommandText = String.Format(PRODUCTS, "") + " WHERE P.[SeqNum]=@SeqNum ORDER BY CD.[PrivateColor] ASC";
                            command.Parameters.AddWithValue("@SeqNum", info.PriceListSeqNum);
                            using (SqlDataReader result = command.ExecuteReader())
                            {
                                while (result.Read())
                                {
                                    products.Add(new Product(ProductType.ProductService, result));
                                }
                            }
                        }
                        break;
                    // A PricingColor barcode selects by color sequence number and returns at most
                    // the first matching row.
                    case BarcodeType.PricingColor:
                        using (SqlCommand command = DbLogon.SqlCommand)
                        {
                            command.CommandText = String.Format(PRODUCTS, "") + " WHERE CD.[ColorSeqNum]=@SeqNum";
                            command.Parameters.AddWithValue("@SeqNum", info.ColorSeqNum);
                            using (SqlDataReader result = command.ExecuteReader())
                            {
                                if (result.Read())
                                {
                                    products.Add(new Product(ProductType.ProductService, result));
                                }
                            }
                        }
                        break;
                    case BarcodeType.PriceList:
                        using (SqlCommand command = DbLogon.SqlCommand)
                        {
                            command.CommandText = String.Format(PRODUCTS, "") + " WHERE P.[SeqNum]=@SeqNum ORDER BY CD.[PrivateColor] ASC";
                            command.Parameters.AddWithValue("@SeqNum", info.PriceListSeqNum);
                            using (SqlDataReader result = command.ExecuteReader())
                            {
                                while (result.Read())
                                {
                                    products.Add(new Product(ProductType.ProductService, result));
                                }
                            }
                        }
                        break;
                    case BarcodeType.CCASpecial:
                        using (SqlCommand command = DbLogon.SqlCommand)
                        {
                            // This lookup matches the private style number, not the price-list
                            // sequence number, so several products may be returned.
                            command.CommandText = String.Format(PRODUCTS, "") + " WHERE P.[PrivStyleNum]=@StyleNum";
                            SqlHelper.AddWithValue(command, "@StyleNum", info.PrivateStyleNumber);
                            // A scanned color number narrows the style to that color.
                            if (!string.IsNullOrWhiteSpace(info.PrivateColorNumber))
                            {
                                command.CommandText += " AND CA.[PrivColorNum]=@ColorNum";
                                SqlHelper.AddWithValue(command, "@ColorNum", info.PrivateColorNumber);
                            }
                            command.CommandText += " ORDER BY CD.[PrivateColor] ASC";
                            using (SqlDataReader result = command.ExecuteReader())
                            {
                                while (result.Read())
                                {
                                    products.Add(new Product(ProductType.ProductService, result));
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                products = new List<Product>();
            }
            return products;
        }

        #endregion GetProductForBarcode

        public static bool UpdateInventorySerialNumber(int sysRefNum, string serialNumber)
        {
            bool result = false;
            try
            {
                // The item number, item sequence and PO parts are read first, because they decide
                // which related tables are updated below.
                string itemNum = null;
                int itemSeqNum = 0;
                string ponumber = null;
                int polinenum = 0;
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = "SELECT [Item_Num],[SeqNum],[PONumber] FROM [dbo].[ItemInventory] WITH(NOLOCK) WHERE [SystemRefNum]=@SysRefNum";
                    // @Serial and @SysRefNum are added once and stay on the command, so every
                    // later statement can use them. New parameters are added only for the
                    // statements that need them.
                    SqlHelper.AddWithValue(command, "@Serial", serialNumber);
                    SqlHelper.AddWithValue(command, "@SysRefNum", sysRefNum);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // Each column is read in its own try, so a bad value in one leaves the
                        // others usable. A missing ItemInventory row leaves all of them empty, and
                        // the updates below still run.
                        if (reader.Read())
                        {
                            try
                            {
                                itemNum = reader.GetString(0);
                            }
                            catch (Exception ex)
                            {
                                LOG.Error(ex, "Error getting itemnum");
                                itemNum = null;
                            }
                            try
                            {
                                itemSeqNum = reader.GetInt32(1);
                            }
                            catch (Exception ex)
                            {
                                LOG.Error(ex, "Error getting itemSeqnum");
                                itemSeqNum = 0;
                            }
                            try
                            {
                                string sonum = reader.GetString(2);
                                // The first 8 characters are the PO number and the rest is the
                                // line number. For example, "123456780003" gives "12345678" and 3,
                                // while a value of 8 characters or fewer logs a warning and skips
                                // the PO update.
                                if (sonum != null && sonum.Length > 8)
                                {
                                    ponumber = sonum.Substring(0, 8);
                                    polinenum = Utility.Utilities.ConvertType<int>(sonum.Substring(8), 0);
                                }
                                else
                                {
                                    LOG.Warn("No purchase order number");
                                }
                            }
                            catch (Exception ex)
                            {
                                LOG.Error(ex, "Error getting ponum and polinenum");
                                ponumber = null;
                                polinenum = 0;
                            }
                        }
                    }

                    // result is set only after the reader's using block has closed it, because the
                    // following updates reuse the same command and its connection.
                    result = true;
                    command.CommandText = "UPDATE [dbo].[ItemInventory] SET [SerialNo]=@Serial WHERE [SystemRefNum]=@SysRefNum";
                    // Each update is combined with &=, so one failure makes the result false while
                    // the remaining updates still run.
                    result &= SqlHelper.ExecuteUpdate(command);
                    LOG.Info("Update ItemInventory serial number: {0}", result); 

                    // The PurOrder update needs both a PO number and a line number above 0.
                    if (ponumber != null && ponumber.Length > 0 && polinenum > 0)
                    {
                        command.CommandText = "UPDATE [dbo].[PurOrder] SET [SerialNo]=@Serial WHERE [PoNum]=@PONum AND [PoLine]=@POLineNum";
                        SqlHelper.AddWithValue(command, "@PONum", ponumber);
                        SqlHelper.AddWithValue(command, "@POLineNum", polinenum);
                        result &= SqlHelper.ExecuteUpdate(command);
                        LOG.Info("Update PurOrder serial number: {0}", result); 
                    }
                    else
                        LOG.Warn("Skipping PurOrder serial number update");

                    if (itemNum != null && itemNum.Length > 0 && itemSeqNum > 0)
                    {
                        // Customer lines are matched by item number and item sequence, excluding
                        // status 'J'. This step is skipped unless both values were read.
                        command.CommandText = "UPDATE [dbo].[CustLine] SET [SerialNo]=@Serial WHERE [Roll_Item_Num]=@ItemNum AND [ItemSeqNum]=@ItemSeqNum AND [Status]!='J' ";
                        SqlHelper.AddWithValue(command, "@ItemNum", itemNum);
                        SqlHelper.AddWithValue(command, "@ItemSeqNum", itemSeqNum);
                        result &= SqlHelper.ExecuteUpdate(command);
                        LOG.Info("Update CustLine serial number: {0}", result); 
                    }
                    else
                        LOG.Warn("Skipping CustLine serial number update");

                    // EstLine is matched by the inventory system reference alone, so this update
                    // runs in every call that reaches it.
                    command.CommandText = "UPDATE [dbo].[EstLine] SET [SerialNo]=@Serial WHERE [Inv_SysRefNum_Quote]=@SysRefNum";
                    result &= SqlHelper.ExecuteUpdate(command);
                    LOG.Info("Update EstLine serial number: {0}", result); 
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Returns matching price-list sequence numbers as text, in ascending order and without
        /// duplicates. Any failure yields an empty list, which QueryProductsColors treats as no
        /// search hits.
        /// </summary>
        internal static List<string> SmartSearchProductSeqnumFilter(QueryParameters queryParameters)
        {
            var list = new List<string>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // A color SKU search uses the SKU table and ignores the other search tokens.
                    // Otherwise the search runs against the find-column view.
                    if (queryParameters.HasParameter(ParameterNames.COLOR_SKU))
                    {
                        command.CommandText = "SELECT DISTINCT P.[SeqNum] FROM [dbo].[PriceList] P WITH(NOLOCK) LEFT OUTER JOIN [dbo].[ColorAdd] CA WITH(NOLOCK) ON P.[SeqNum] = CA.[PriceListSeqNum] LEFT OUTER JOIN [dbo].[SKU] S WITH(NOLOCK) ON CA.[ColorSeqNum] = S.[ColorSeqNum] WHERE S.[SKU] LIKE @SKU";
                        // The SKU pattern is formatted by QueryParameters.FormatSearchString and
                        // sent as varchar(48).
                        SqlHelper.AddWithValue(command, "@SKU", SqlDbType.VarChar, 48, QueryParameters.FormatSearchString(queryParameters.GetParameter(ParameterNames.COLOR_SKU, "")));
                        // The product code is matched exactly here as varchar(3), using the first
                        // of the three accepted parameter names present.
                        if (queryParameters.HasParameter(ParameterNames.PRODUCT_CODE))
                        {
                            command.CommandText += " AND P.[Pr_Code]=@QPPrCode";
                            SqlHelper.AddWithValue(command, "@QPPrCode", SqlDbType.VarChar, 3, queryParameters.GetParameter(ParameterNames.PRODUCT_CODE, ""));
                        }
                        else if (queryParameters.HasParameter(ParameterNames.PR_CODE))
                        {
                            command.CommandText += " AND P.[Pr_Code]=@QPPrCode";
                            SqlHelper.AddWithValue(command, "@QPPrCode", SqlDbType.VarChar, 3, queryParameters.GetParameter(ParameterNames.PR_CODE, ""));
                        }
                        else if (queryParameters.HasParameter(ParameterNames.PC))
                        {
                            command.CommandText += " AND P.[Pr_Code]=@QPPrCode";
                            SqlHelper.AddWithValue(command, "@QPPrCode", SqlDbType.VarChar, 3, queryParameters.GetParameter(ParameterNames.PC, ""));
                        }
                    }
                    else
                    {
                        // The search tokens are written after WHERE by AddParametersToSql, which
                        // reports whether it added any condition.
                        command.CommandText = "SELECT DISTINCT P.[Seqnum] FROM [dbo].[rf_fv_Products] P WITH(NOLOCK) WHERE ";
                        bool hasWhere = queryParameters.AddParametersToSql(command, "P.[FindCol]", "@QPToken", false);
                        if (queryParameters.HasParameter(ParameterNames.PRODUCT_CODE))
                        {
                            // AND is placed only when a token condition already exists. Without
                            // tokens the product-code LIKE becomes the whole condition.
                            command.CommandText += ((hasWhere) ? " AND " : "") + " P.[FindCol] LIKE @QPPrCode";
                            SqlHelper.AddWithValue(command, "@QPPrCode", SqlDbType.VarChar, QueryParameters.FormatSearchString(("PC:" + queryParameters.GetParameter(ParameterNames.PRODUCT_CODE, ""))));
                        }
                    }
                    // The ORDER BY is appended after either branch, so each branch must end with a
                    // complete WHERE clause.
                    command.CommandText += " ORDER BY P.[SeqNum] ASC";
                    using (SqlDataReader result = command.ExecuteReader())
                    {
                        while (result.Read())
                        {
                            // The sequence numbers are returned as text because
                            // QueryProductsColors joins them straight into its IN list.
                            list.Add(result.GetInt32(0).ToString());
                        }
                    }

                }
            }
            catch (Exception)
            {
                list = new List<string>();
            }
            return list;
        }

        #endregion Static Methods

        #region Static Logger

        /// <summary>
        /// The NLog logger takes the full type name, so log filters can target this class by that
        /// name.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Product).FullName);

        #endregion Static Logger

        #endregion Static
    }
}
