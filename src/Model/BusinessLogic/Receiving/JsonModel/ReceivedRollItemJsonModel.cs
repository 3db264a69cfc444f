/*
 * Carries one received roll or item line between JSON, SQL Server temp tables and the
 * ReceivedRollItem model. An instance is built in one of three ways: by Json.NET through the
 * private parameterless constructor; from a purchase order plus receive parameters, which pulls
 * the roll or item inventory record, derives quantities, costs and values, and splits the received
 * amount across on-order history rows with GetBestCuts; or from a temp-table row, which also loads
 * that row's history rows. GetModel writes the instance and its history rows into fresh temp
 * tables, runs DataCleanup to rework the roll history rows, reads the tagged rows back into a
 * ReceivedRollItem and drops the tables. The column lists in CreateTempTable, InsertIntoTable and
 * GetFromTempTable and the ordinals in the reader constructor must stay in the same order.
 */
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Zenlavo.Model.BusinessLogic.Receiving.JsonModel
{
    /// <summary>
    /// Json.NET maps the public properties below to JSON. InvType and IsRollGood are marked
    /// JsonIgnore, so they are never written to or read from JSON; the instance derives them from
    /// the product code instead.
    /// </summary>
    [JsonObject]
    public class ReceivedRollItemJsonModel
    {
        #region Properties

        /// <summary>
        /// Name of the temp table the instance was read from. The reader constructor sets it; every
        /// other way of building an instance leaves it empty.
        /// </summary>
        private string _tableName;
        /// <summary>
        /// The three amount fields map to AMT_AVAIL, AMT_RESV and AMT_USED. The purchase-order
        /// constructor derives available and reserved from the received quantity and the
        /// inventory's reserved amount, and copies used from the inventory.
        /// </summary>
        private double _amountAvailable;
        private double _amountResverved;
        private double _amountUsed;
        private int _backing;
        private double _beginningLength;
        private string _blankSpace2;
        private string _comments;
        private string _colorNumber;
        private int _colorType;
        private string _color;
        private bool _costReceive;
        private bool _cutDeduct;
        /// <summary>
        /// The only field that starts null. The purchase-order constructor stamps the current date,
        /// the reader constructor parses DATE_RCVD, and JSON sets it through the DateReceived
        /// property.
        /// </summary>
        private Types.Date _dateReceived;
        private double _discountRate;
        private string _dyeLot;
        private int _fiberType;
        /// <summary>
        /// Primary key of the temp item table. It is also the key the reader constructor passes
        /// when loading history rows, so each history row must carry the same value as the item it
        /// belongs to.
        /// </summary>
        private int _fileSeqNum;
        private double _freight;
        private double _freightFactor;
        private double _grossCost;
        /// <summary>
        /// The initial fields point at the inventory record the receipt is booked against. For
        /// rolls they hold the roll number and Beg_Length. For items they hold the item number, its
        /// SeqNum and Qty_Rcvd.
        /// </summary>
        private double _initialBeginningLength;
        private string _initialRollNum;
        private int _initialSeqNum;
        private double _initialWidth;
        private string _invoiceNumber;
        private int _invoiceDate;
        private string _invoiceType;
        private string _itemLength;
        /// <summary>
        /// Item length and width are kept as strings (varchar(7) in the temp table). Only the item
        /// branch of the purchase-order constructor fills them, from the item inventory.
        /// </summary>
        private string _itemWidth;
        private string _ladingNumber;
        private double _load;
        private string _location;
        private string _manufacturer;
        /// <summary>
        /// In the roll branch the net cost is used unrounded in the value formulas. In the item
        /// branch it is rounded to four places before use.
        /// </summary>
        private double _netCost;
        private double _pile;
        /// <summary>
        /// Two separate values: _purchaseOrderNumber holds the inventory's PONumber (PONUMBER,
        /// char(12), NOT NULL) and is what ToString returns. _purchaseOrderNum holds the purchase
        /// order's own PoNum (PONUM).
        /// </summary>
        private string _purchaseOrderNumber;
        private string _purchaseOrderNum;
        private int _purchaseOrderLine;
        private string _productCode;
        /// <summary>
        /// Derived, not stored. The inventory type string comes from the product code, and "R"
        /// marks a roll good. That flag decides which inventory, history list, rounding and
        /// formulas the constructors use.
        /// </summary>
        private string _invType;
        private bool _isRollGood;
        private string _privateLabelCo;
        /// <summary>
        /// Filled only for items by the purchase-order constructor. Rolls keep 0 here and carry the
        /// received amount in _beginningLength instead.
        /// </summary>
        private double _quantiyReceived;
        private int _quality;
        private string _rollCut;
        /// <summary>
        /// Part of the unique key with _seqNum in the temp table. For rolls it may hold
        /// Receiving.GENERATE_CG or an entered number. For items it holds the item number, or the
        /// supplier color number when the item-group setting applies.
        /// </summary>
        private string _rollNum;
        private string _runLot;
        private bool _satisfyPO;
        private int _seqNum;
        private string _serialNumber;
        private string _sidemark;
        private bool _softReserve;
        private bool _talneViaFlag;
        private string _talneViaGroup;
        private string _talneViaSurface;
        private string _talneViaDept;
        private string _talneViaQuality;
        /// <summary>
        /// STORE is NOT NULL in the temp table. The purchase-order constructor takes the store from
        /// the parameters when it is positive and from the inventory otherwise.
        /// </summary>
        private int _store;
        private string _style;
        private string _styleNumber;
        private int _styleType;
        private string _supplier;
        private int _systemRefNum;
        private bool _tagged;
        private double _totalFreight;
        private double _totalValue;
        private string _toxicityNumber;
        private double _units;
        private double _unitPrice;
        private string _unitOfMeasure;
        private double _weight;
        private double _width;
        private bool _printTag;
        private double _sellingPrice;
        /// <summary>
        /// Written to a smallint column and read back with GetInt16, so values must fit in a short.
        /// </summary>
        private int _numberOfTags;
        private double _msrp;
        private double _retail;
        /// <summary>
        /// DOTCOLOR and STATUS are stored as raw bytes in tinyint columns, not converted to bool
        /// like the other tinyint flags.
        /// </summary>
        private byte _dotColor;
        private string _cartonEA;
        private string _cartonSF;
        private double _cartonSellPrice;
        /// <summary>
        /// The purchase-order constructor does not set these two fields. They keep 0 unless a
        /// temp-table row or JSON supplies them.
        /// </summary>
        private double _receiveBeginningLength;
        private double _receiveBeginningWidth;
        private bool _specialMessage;
        private int _colorSeqNum;
        private string _sku;
        private string _upc;
        private int _priceListSeqNum;
        private byte _status;
        private string _filler;
        private bool _multiRoll;
        private bool _multiMaster;
        private string _manfacturerSKU;
        private bool _costingTagged;
        /// <summary>
        /// Zero when the receive parameters carry no positive ASN item sequence number.
        /// </summary>
        private int _ecAsnItemSeqNum;
        private bool _errm;
        /// <summary>
        /// Derived from the inventory's gross cost and original received amount, not from the
        /// quantity of this receipt.
        /// </summary>
        private double _purchaseOrderValue;
        private double _userReal1;
        private string _collection;
        private string _priceCode;
        private string _construction;
        private int _countryofOrigin;
        private string _privateCollection;
        private bool _useTotalValueEntered;
        /// <summary>
        /// Each instance fills only one of the two history lists: the roll list for roll goods and
        /// the item list otherwise. The other list stays the empty list created by the
        /// parameterless constructor.
        /// </summary>
        private List<ReceivedRollHistoryJsonModel> _receivedRollHistory;
        private List<ReceivedItemHistoryJsonModel> _receivedItemHistory;

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Constructor used by JSON.NET for deserialization
        /// </summary>
        [JsonConstructor]
        private ReceivedRollItemJsonModel()
        {
            // Every string starts empty rather than null. That way the NOT NULL string columns
            // (INIT_ROLLNUM, PONUMBER, PR_CODE, ROLL_NUM, SUPPLIER) receive an empty string when a
            // field is never assigned, and no string parameter is built from null.
            _tableName = "";
            _amountAvailable = 0;
            _amountResverved = 0;
            _amountUsed = 0;
            _backing = 0;
            _beginningLength = 0;
            _blankSpace2 = "";
            _comments = "";
            _colorNumber = "";
            _colorType = 0;
            _color = "";
            _costReceive = false;
            _cutDeduct = false;
            // The date alone starts null. It is set later by the other constructors or by the
            // DateReceived value in JSON.
            _dateReceived = null;
            _discountRate = 0;
            _dyeLot = "";
            _fiberType = 0;
            _fileSeqNum = 0;
            _freight = 0;
            _freightFactor = 0;
            _grossCost = 0;
            _initialBeginningLength = 0;
            _initialRollNum = "";
            _initialSeqNum = 0;
            _initialWidth = 0;
            _invoiceNumber = "";
            _invoiceDate = 0;
            _invoiceType = "";
            _itemLength = "";
            _itemWidth = "";
            _ladingNumber = "";
            _load = 0;
            _location = "";
            _manufacturer = "";
            _netCost = 0;
            _pile = 0;
            _purchaseOrderNumber = "";
            _purchaseOrderNum = "";
            _purchaseOrderLine = 0;
            _productCode = "";
            _invType = "";
            _isRollGood = false;
            _privateLabelCo = "";
            _quantiyReceived = 0;
            _quality = 0;
            _rollCut = "";
            _rollNum = "";
            _runLot = "";
            _satisfyPO = false;
            _seqNum = 0;
            _serialNumber = "";
            _sidemark = "";
            _softReserve = false;
            _talneViaFlag = false;
            _talneViaGroup = "";
            _talneViaSurface = "";
            _talneViaDept = "";
            _talneViaQuality = "";
            _store = 0;
            _style = "";
            _styleNumber = "";
            _styleType = 0;
            _supplier = "";
            _systemRefNum = 0;
            _tagged = false;
            _totalFreight = 0;
            _totalValue = 0;
            _toxicityNumber = "";
            _units = 0;
            _unitPrice = 0;
            _unitOfMeasure = "";
            _weight = 0;
            _width = 0;
            _printTag = false;
            _sellingPrice = 0;
            _numberOfTags = 0;
            _msrp = 0;
            _retail = 0;
            _dotColor = 0;
            _cartonEA = "";
            _cartonSF = "";
            _cartonSellPrice = 0;
            _receiveBeginningLength = 0;
            _receiveBeginningWidth = 0;
            _specialMessage = false;
            _colorSeqNum = 0;
            _sku = "";
            _upc = "";
            _priceListSeqNum = 0;
            _status = 0;
            _filler = "";
            _multiRoll = false;
            _multiMaster = false;
            _manfacturerSKU = "";
            _costingTagged = false;
            _ecAsnItemSeqNum = 0;
            _errm = false;
            _purchaseOrderValue = 0;
            _userReal1 = 0;
            _collection = "";
            _priceCode = "";
            _construction = "";
            _countryofOrigin = 0;
            _privateCollection = "";
            _useTotalValueEntered = false;
            // Both lists start non-null, so GetModel and the constructors can add to or iterate
            // them without null checks.
            _receivedRollHistory = new List<ReceivedRollHistoryJsonModel>();
            _receivedItemHistory = new List<ReceivedItemHistoryJsonModel>();
        }

        /// <summary>
        /// Builds an instance from the reader's current row. Ordinal N here is the Nth column of
        /// the SELECT in GetFromTempTable, so adding or moving a column there means shifting every
        /// index after it. Chaining to the parameterless constructor gives the string and list
        /// defaults, and leaves the unused history list empty.
        /// </summary>
        private ReceivedRollItemJsonModel(SqlDataReader rs, string tableName, string tempRollHistoryTable, string tempItemHistoryTable) : this()
        {
            _tableName = tableName;
            // Each numeric read uses the getter that matches its column type in CreateTempTable:
            // float with GetDouble, int with GetInt32, smallint with GetInt16, tinyint with
            // GetByte. A mismatched getter or a NULL value throws, and GetFromTempTable turns that
            // into an empty result.
            _amountAvailable = rs.GetDouble(0);
            _amountResverved = rs.GetDouble(1);
            _amountUsed = rs.GetDouble(2);
            _backing = rs.GetInt32(3);
            _beginningLength = rs.GetDouble(4);
            // Every string column goes through EvalStringIgnoreTab and is upper-cased. This is the
            // same normalization most property setters apply to JSON input.
            _blankSpace2 = rs.GetString(5).EvalStringIgnoreTab().ToUpper();
            _comments = rs.GetString(6).EvalStringIgnoreTab().ToUpper();
            _colorNumber = rs.GetString(7).EvalStringIgnoreTab().ToUpper();
            _colorType = rs.GetInt32(8);
            _color = rs.GetString(9).EvalStringIgnoreTab().ToUpper();
            // tinyint flag columns come back as bytes and are turned into bool by ConvertType,
            // with false as its argument.
            _costReceive = rs.GetByte(10).ConvertType(false);
            _cutDeduct = rs.GetByte(11).ConvertType(false);
            // DATE_RCVD is selected as an eight-character VarChar and parsed here by
            // Types.Date.DateFromString.
            _dateReceived = Types.Date.DateFromString(rs.GetString(12));
            _discountRate = rs.GetDouble(13);
            _dyeLot = rs.GetString(14).EvalStringIgnoreTab().ToUpper();
            _fiberType = rs.GetInt32(15);
            _fileSeqNum = rs.GetInt32(16);
            _freight = rs.GetDouble(17);
            _freightFactor = rs.GetDouble(18);
            _grossCost = rs.GetDouble(19);
            _initialBeginningLength = rs.GetDouble(20);
            _initialRollNum = rs.GetString(21).EvalStringIgnoreTab().ToUpper();
            _initialSeqNum = rs.GetInt32(22);
            _initialWidth = rs.GetDouble(23);
            _invoiceNumber = rs.GetString(24).EvalStringIgnoreTab().ToUpper();
            _invoiceDate = rs.GetInt32(25);
            _invoiceType = rs.GetString(26).EvalStringIgnoreTab().ToUpper();
            _itemLength = rs.GetString(27).EvalStringIgnoreTab().ToUpper();
            _itemWidth = rs.GetString(28).EvalStringIgnoreTab().ToUpper();
            _ladingNumber = rs.GetString(29).EvalStringIgnoreTab().ToUpper();
            _load = rs.GetDouble(30);
            _location = rs.GetString(31).EvalStringIgnoreTab().ToUpper();
            _manufacturer = rs.GetString(32).EvalStringIgnoreTab().ToUpper();
            _netCost = rs.GetDouble(33);
            _pile = rs.GetDouble(34);
            _purchaseOrderNumber = rs.GetString(35).EvalStringIgnoreTab().ToUpper();
            _purchaseOrderNum = rs.GetString(36).EvalStringIgnoreTab().ToUpper();
            // POLINE is a smallint column, so GetInt16 is required. The short widens into the int
            // field.
            _purchaseOrderLine = rs.GetInt16(37);
            _productCode = rs.GetString(38).EvalStringIgnoreTab().ToUpper();
            // The INV_TYPE column holds the invoice type. The inventory type is not stored, so it
            // is recomputed here from PR_CODE. That value then decides which history table is read
            // below.
            _invType = ProdCode.InvType(_productCode).ToInvTypeString();
            // Only "R" counts as a roll good; every other inventory type takes the item path.
            _isRollGood = (_invType == "R");
            _privateLabelCo = rs.GetString(39).EvalStringIgnoreTab().ToUpper();
            _quantiyReceived = rs.GetDouble(40);
            _quality = rs.GetInt32(41);
            _rollCut = rs.GetString(42).EvalStringIgnoreTab().ToUpper();
            _rollNum = rs.GetString(43).EvalStringIgnoreTab().ToUpper();
            _runLot = rs.GetString(44).EvalStringIgnoreTab().ToUpper();
            _satisfyPO = rs.GetByte(45).ConvertType(false);
            _seqNum = rs.GetInt32(46);
            _serialNumber = rs.GetString(47).EvalStringIgnoreTab().ToUpper();
            _sidemark = rs.GetString(48).EvalStringIgnoreTab().ToUpper();
            _softReserve = rs.GetByte(49).ConvertType(false);
            _talneViaFlag = rs.GetByte(50).ConvertType(false);
            _talneViaGroup = rs.GetString(51).EvalStringIgnoreTab().ToUpper();
            _talneViaSurface = rs.GetString(52).EvalStringIgnoreTab().ToUpper();
            _talneViaDept = rs.GetString(53).EvalStringIgnoreTab().ToUpper();
            _talneViaQuality = rs.GetString(54).EvalStringIgnoreTab().ToUpper();
            _store = rs.GetInt32(55);
            _style = rs.GetString(56).EvalStringIgnoreTab().ToUpper();
            _styleNumber = rs.GetString(57).EvalStringIgnoreTab().ToUpper();
            _styleType = rs.GetInt32(58);
            _supplier = rs.GetString(59).EvalStringIgnoreTab().ToUpper();
            _systemRefNum = rs.GetInt32(60);
            _tagged = rs.GetByte(61).ConvertType(false);
            _totalFreight = rs.GetDouble(62);
            _totalValue = rs.GetDouble(63);
            _toxicityNumber = rs.GetString(64).EvalStringIgnoreTab().ToUpper();
            _units = rs.GetDouble(65);
            _unitPrice = rs.GetDouble(66);
            _unitOfMeasure = rs.GetString(67).EvalStringIgnoreTab().ToUpper();
            _weight = rs.GetDouble(68);
            _width = rs.GetDouble(69);
            _printTag = rs.GetByte(70).ConvertType(false);
            _sellingPrice = rs.GetDouble(71);
            // NUM_OF_TAGS is also smallint, read with GetInt16.
            _numberOfTags = rs.GetInt16(72);
            _msrp = rs.GetDouble(73);
            _retail = rs.GetDouble(74);
            // DOTCOLOR stays a raw byte, like STATUS below.
            _dotColor = rs.GetByte(75);
            _cartonEA = rs.GetString(76).EvalStringIgnoreTab().ToUpper();
            _cartonSF = rs.GetString(77).EvalStringIgnoreTab().ToUpper();
            _cartonSellPrice = rs.GetDouble(78);
            _receiveBeginningLength = rs.GetDouble(79);
            _receiveBeginningWidth = rs.GetDouble(80);
            _specialMessage = rs.GetByte(81).ConvertType(false);
            _colorSeqNum = rs.GetInt32(82);
            _sku = rs.GetString(83).EvalStringIgnoreTab().ToUpper();
            _upc = rs.GetString(84).EvalStringIgnoreTab().ToUpper();
            _priceListSeqNum = rs.GetInt32(85);
            _status = rs.GetByte(86);
            _filler = rs.GetString(87).EvalStringIgnoreTab().ToUpper();
            _multiRoll = rs.GetByte(88).ConvertType(false);
            _multiMaster = rs.GetByte(89).ConvertType(false);
            _manfacturerSKU = rs.GetString(90).EvalStringIgnoreTab().ToUpper();
            _costingTagged = rs.GetByte(91).ConvertType(false);
            _ecAsnItemSeqNum = rs.GetInt32(92);
            _errm = rs.GetByte(93).ConvertType(false);
            _purchaseOrderValue = rs.GetDouble(94);
            _userReal1 = rs.GetDouble(95);
            _collection = rs.GetString(96).EvalStringIgnoreTab().ToUpper();
            _priceCode = rs.GetString(97).EvalStringIgnoreTab().ToUpper();
            _construction = rs.GetString(98).EvalStringIgnoreTab().ToUpper();
            _countryofOrigin = rs.GetInt32(99);
            _privateCollection = rs.GetString(100).EvalStringIgnoreTab().ToUpper();
            _useTotalValueEntered = rs.GetByte(101).ConvertType(false);

            // Roll goods load their cut rows from the roll history temp table and items load
            // theirs from the item history temp table. Both are filtered by this row's
            // FILE_SEQNUM, and the list not chosen stays empty.
            if (_isRollGood)
            {
                _receivedRollHistory = ReceivedRollHistoryJsonModel.GetFromTempTable(tempRollHistoryTable, _fileSeqNum);
            }
            else
            {
                _receivedItemHistory = ReceivedItemHistoryJsonModel.GetFromTempTable(tempItemHistoryTable, _fileSeqNum);
            }
        }

        #endregion Constructors

        /// <summary>
        /// Builds a new receipt line from a purchase order and the receive parameters, and takes
        /// the remaining fields from the roll or item inventory record behind the PO line. It also
        /// fetches that record's on-order history rows and splits the received quantity across them
        /// as cut rows. It reads system settings through DbLogon and uses static inventory lookups,
        /// so it needs a working database session.
        /// </summary>
        public ReceivedRollItemJsonModel(PurchaseOrderComposite purchaseOrder, WarehouseReceiveParameters wrParams) : this()
        {
            _productCode = purchaseOrder.PurchaseOrder.Pr_Code;
            //convert the product code over to its composite value.
            _invType = ProdCode.InvType(_productCode).ToInvTypeString();
            // IsRollGood selects every branch below. Roll goods use RollInventory and split cuts
            // at two decimals; items use ItemInventory and split at four decimals.
            _isRollGood = (_invType == "R");

            //convert the ecasnitemseqnum over to its real number
            if (wrParams.ASNItemSeqNum > 0)
            {
                // A positive ASN sequence number is copied as given. Zero or any negative value is
                // stored as 0, for example -3 becomes 0.
                _ecAsnItemSeqNum = wrParams.ASNItemSeqNum;
            }
            else
            {
                _ecAsnItemSeqNum = 0;
            }

            //populate your quantity recieved if it is an item
            if (!_isRollGood)
            {
                // Rolls leave QuantiyReceived at its default 0. The roll branch puts the same
                // quantity into BeginningLength.
                _quantiyReceived = wrParams.Quantity;
            }

            // Run lot, dye lot and location are upper-cased directly here. They do not pass
            // through the property setters.
            _runLot = wrParams.RunLot.ToUpper();
            _dyeLot = wrParams.DyeLot.ToUpper();
            _location = wrParams.Location.ToUpper();

            // The tag count follows only the print flag: 1 when printing is on, 0 when it is off.
            _printTag = wrParams.PrintTags;
            if (_printTag)
            {
                _numberOfTags = 1;
            }
            else
            {
                _numberOfTags = 0;
            }

            // These fixed values mark a fresh receipt: received now, tagged, not cost-received,
            // and FileSeqNum 1. Tagged must be true because GetFromTempTable reads back only
            // TAGGED=1 rows. FileSeqNum 1 fits because GetModel puts this single row into a newly
            // created table keyed on FILE_SEQNUM.
            _dateReceived = Types.Date.Now;
            _cutDeduct = false;
            _blankSpace2 = "";
            _tagged = true;
            _costReceive = false;
            _fileSeqNum = 1;

            // The invoice number, date and type start blank or zero. Nothing in this constructor
            // fills them.
            _invoiceNumber = "";
            _invoiceDate = 0;
            _invoiceType = "";
            _purchaseOrderNum = purchaseOrder.PurchaseOrder.PoNum;
            _purchaseOrderLine = purchaseOrder.PurchaseOrder.PoLine;
            _colorNumber = purchaseOrder.PurchaseOrder.PrivColorNum;
            _comments = purchaseOrder.PurchaseOrder.Comments;
            // For roll goods InitialSeqNum keeps this PO value. The item branch later replaces it
            // with the item inventory's SeqNum.
            _initialSeqNum = purchaseOrder.PurchaseOrder.ItemSeqNum;
            _userReal1 = purchaseOrder.PurchaseOrder.UserReal1;

            // Only items get a bill of lading number here. Rolls keep the empty default.
            if (!_isRollGood)
            {
                if (string.IsNullOrWhiteSpace(wrParams.BillOfLading))
                {
                    // A blank or whitespace entry draws the next number from the inventory
                    // settings, with null passed as the argument.
                    _ladingNumber = DbLogon.SystemConfiguration.InventorySettings.NextBillOfLadingNumber(null);
                }
                else
                {
                    // An entered number is cut to at most 12 characters to fit the char(12)
                    // LADINGNUM column. A 15-character entry keeps its first 12. Math.Min keeps
                    // Substring in range for shorter entries: a length-5 entry gives Substring(0,
                    // 5). The result is upper-cased.
                    _ladingNumber = wrParams.BillOfLading.Substring(0, Math.Min(wrParams.BillOfLading.Length, 12)).ToUpper();
                }
            }

            // The SKU and manufacturer SKU come from the PO line's color sequence number. When no
            // SKU is found, both keep their empty defaults.
            Common.SKU sku = Common.SKU.GetFromColorSeqNum(purchaseOrder.PurchaseOrder.ColorSeqNum);
            if (sku != null)
            {
                _sku = sku.SkuValue;
                _manfacturerSKU = sku.Manf_SKU;
            }
            _manufacturer = purchaseOrder.PurchaseOrder.Manufacturer;
            _privateLabelCo = purchaseOrder.PurchaseOrder.PrivLabelCo;
            _sidemark = purchaseOrder.PurchaseOrder.SideMark;
            _unitOfMeasure = purchaseOrder.PurchaseOrder.Units;
            _privateCollection = purchaseOrder.PurchaseOrder.PrivCollection;
            _collection = purchaseOrder.PurchaseOrder.Collection;

            // histories gathers the inventory record's on-order history rows, wrapped so
            // GetBestCuts treats roll and item rows alike. bestCuts receives each chosen row
            // paired with the amount assigned to it.
            List<HistoryWrapper> histories = new List<HistoryWrapper>();
            List<Tuple<HistoryWrapper, double>> bestCuts;
            int seqNum;
            double position;
            //fill in the fields based off of if it's a roll or an item
            if (_isRollGood)
            {
                // Roll goods: the roll inventory record for the PO line's item number supplies the
                // cost, size, style and reference fields below.
                RollInventory inventory = RollInventory.Get(purchaseOrder.PurchaseOrder.ItemNum);
                // AmtRecevied is scaled by 9/12 before it is compared with the PO length; for
                // example 40 becomes 30.
                double linearFfootToYard = purchaseOrder.PurchaseOrder.AmtRecevied * 9 / 12;
                // The PO counts as satisfied when the scaled earlier amount plus this quantity
                // reaches the PO length at two decimals, or when the parameters force it. Example:
                // earlier 40 (scaled to 30) plus 70 against a length of 100 gives 100 >= 100, so
                // it is satisfied.
                if ((MathHelper.Round(wrParams.Quantity + linearFfootToYard, 2) >= MathHelper.Round(purchaseOrder.PurchaseOrder.PoLength, 2)) || wrParams.SatisfyPo)
                {
                    _satisfyPO = true;
                }

                // For rolls the initial roll number and beginning length come from the inventory
                // roll and SeqNum is always 1. BeginningLength is the received quantity, which
                // also becomes the starting position of the cut rows. SystemRefNum takes the
                // inventory's SeqNum.
                _initialRollNum = inventory.Roll_Num;
                _seqNum = 1;
                _initialBeginningLength = inventory.Beg_Length;
                _beginningLength = wrParams.Quantity;
                _systemRefNum = inventory.SeqNum;

                // The roll's on-order history rows are the candidates the received quantity is cut
                // against.
                List<RollHst> onOrderRecords = RollHst.GetOnOrderRecord(_initialRollNum);
                foreach (RollHst onOrder in onOrderRecords)
                {
                    histories.Add(new HistoryWrapper(onOrder));
                }
                // Splits the received quantity, rounded to two decimals, across those rows.
                // GetBestCuts explains how rows are picked.
                bestCuts = GetBestCuts(histories, MathHelper.Round(wrParams.Quantity, 2), 2);

                _priceListSeqNum = inventory.PriceListSeqNum;
                _colorSeqNum = inventory.ColorSeqNum;

                if (string.IsNullOrWhiteSpace(wrParams.RollItemNumber))
                {
                    // A blank roll number sends the roll to Receiving.GENERATE_CG rather than
                    // storing an empty ROLL_NUM.
                    _rollNum = Receiving.GENERATE_CG;
                }
                else if (MathHelper.Round(wrParams.Quantity + linearFfootToYard, 2) < MathHelper.Round(purchaseOrder.PurchaseOrder.PoLength, 2) &&
                        purchaseOrder.FullPONumber.Equals(wrParams.RollItemNumber, StringComparison.OrdinalIgnoreCase))
                {
                    // Uses the same scaled comparison as the satisfy test. A receipt short of the
                    // PO length whose entered number equals the full PO number, ignoring case, is
                    // also set to GENERATE_CG instead of keeping that number. Example: earlier 40
                    // (scaled 30) plus 50 against 100, with the PO number entered.
                    _rollNum = Receiving.GENERATE_CG;
                }
                else
                {
                    // Any other entered roll number is kept as entered, upper-cased.
                    _rollNum = wrParams.RollItemNumber.ToUpper();
                }

                // Units are width times quantity divided by 9, rounded to two decimals. Width 12
                // and quantity 30 give 40.
                _units = MathHelper.Round(inventory.Width * wrParams.Quantity / 9, 2);

                //amount resolved
                if (wrParams.Quantity >= inventory.Amt_Resv)
                {
                    // Reserved is the smaller of the received quantity and the inventory's
                    // reserved amount. Quantity 30 with 10 reserved keeps 10; quantity 5 with 10
                    // reserved is capped at 5.
                    _amountResverved = inventory.Amt_Resv;
                }
                else
                {
                    _amountResverved = wrParams.Quantity;
                }

                _amountUsed = inventory.Amt_Used;
                // Available is the whole quantity when nothing is reserved; otherwise it is the
                // distance between reserved and quantity. Since reserved never exceeds quantity
                // here, that equals quantity minus reserved: 30 and 10 give 20, and 5 capped to 5
                // gives 0.
                if (_amountResverved == 0)
                {
                    _amountAvailable = wrParams.Quantity;
                }
                else
                {
                    _amountAvailable = Math.Abs(_amountResverved - wrParams.Quantity);
                }

                // Gross cost, net cost and load are copied from the roll inventory without
                // rounding. The item branch rounds them to four places.
                _grossCost = inventory.Grs_Cost;
                _netCost = inventory.Net_Cost;
                _load = inventory.Load;

                // A unit price of zero or less in the parameters means the inventory's price is
                // used. A positive price is first converted from its display form for this product
                // code by AdjustPriceFromDisplay.
                if (wrParams.UnitPrice <= 0)
                {
                    _unitPrice = inventory.Unit_Price;
                }
                else
                {
                    _unitPrice = UnitQuantityConversionHelper.AdjustPriceFromDisplay(_productCode, wrParams.UnitPrice);
                }

                // Total value depends on the roll-good unit setting. In linear meters it is
                // quantity times the net cost converted by AdjustCostToDisplay. Otherwise it is
                // width times quantity over 9 times net cost: width 12, quantity 30 and net cost
                // 2.5 give 40 × 2.5 = 100. Both forms are rounded to two places.
                if (DbLogon.SystemConfiguration.CommonSettings.RollGoodUnits == RollGoodUnits.LinearMeter)
                {
                    _totalValue = MathHelper.Round(wrParams.Quantity * UnitQuantityConversionHelper.AdjustCostToDisplay(_productCode, _netCost), 2);
                }
                else
                {
                    _totalValue = MathHelper.Round(inventory.Width * wrParams.Quantity / 9 * _netCost, 2);
                }
                _supplier = inventory.Supplier;
                _purchaseOrderNumber = inventory.PONumber;
                // Cleared here and recomputed at the end of this branch from freight, freight
                // factor and load.
                _totalFreight = 0;
                _weight = inventory.Weight;
                _width = inventory.Width;
                _initialWidth = inventory.Width;
                // PO value follows the same unit setting but uses the inventory's gross cost and
                // original Beg_Length rather than the received quantity. Example in the non-meter
                // form: gross cost 2, width 12 and Beg_Length 90 give 2 × 120 = 240.
                if (DbLogon.SystemConfiguration.CommonSettings.RollGoodUnits == RollGoodUnits.LinearMeter)
                {
                    _purchaseOrderValue = MathHelper.Round(UnitQuantityConversionHelper.AdjustCostToDisplay(_productCode, inventory.Grs_Cost) * inventory.Beg_Length, 2);
                }
                else
                {
                    _purchaseOrderValue = MathHelper.Round(inventory.Grs_Cost * (inventory.Width * inventory.Beg_Length / 9), 2);
                }
                _rollCut = purchaseOrder.PurchaseOrder.RollCut;
                _quality = inventory.Quality;
                _backing = inventory.Backing;
                _style = inventory.Style;
                _styleNumber = inventory.Style_Num;
                _styleType = inventory.StyleType;
                _color = inventory.Color;
                _fiberType = inventory.FiberType;
                _pile = inventory.Pile;
                _toxicityNumber = inventory.ToxicityNum;
                _colorType = inventory.ColorType;
                // A positive store in the parameters overrides the inventory store; zero or less
                // keeps the inventory's store.
                if (wrParams.Store > 0)
                {
                    _store = wrParams.Store;
                }
                else
                {
                    _store = inventory.Store;
                }
                _errm = inventory.ERRM;
                _serialNumber = inventory.SerialNo;
                // The freight factor comes from the product's price list. Total freight is freight
                // plus factor plus load, converted to display form. _freight is still its default
                // 0 here, so a factor of 0.5 and a load of 0.25 sum to 0.75 before conversion.
                _freightFactor = Product.GetFreightFactor(inventory.PriceListSeqNum);
                _totalFreight = UnitQuantityConversionHelper.AdjustCostToDisplay(_productCode, _freight + _freightFactor + _load);
            }
            else
            {
                // Items: the item inventory record is found by the PO line's item number together
                // with its item sequence number.
                ItemInventory inventory = ItemInventory.Get(purchaseOrder.PurchaseOrder.ItemNum, purchaseOrder.PurchaseOrder.ItemSeqNum);
                // An item PO line is satisfied when the amount already received plus this quantity
                // reaches the ordered amount at two decimals, or when the parameters force it.
                // Here the earlier amount is not scaled: 6 received plus 4 against 10 ordered
                // gives true.
                if ((MathHelper.Round(wrParams.Quantity + purchaseOrder.PurchaseOrder.AmtRecevied, 2) >= MathHelper.Round(purchaseOrder.PurchaseOrder.AmtOrdered, 2)) || wrParams.SatisfyPo)
                {
                    _satisfyPO = true;
                }

                // For items the initial fields point at the inventory item: its number, its SeqNum
                // (replacing the PO value set above) and its received quantity.
                _initialRollNum = inventory.Item_Num;
                _initialSeqNum = inventory.SeqNum;
                _initialBeginningLength = inventory.Qty_Rcvd;
                _systemRefNum = inventory.SystemRefNum;

                // Item on-order history is looked up by item number and sequence, and the quantity
                // is then split at four decimals.
                List<ItemHst> onOrderRecords = ItemHst.GetOnOrderRecord(_initialRollNum, _initialSeqNum);
                foreach (ItemHst onOrder in onOrderRecords)
                {
                    histories.Add(new HistoryWrapper(onOrder));
                }
                bestCuts = GetBestCuts(histories, MathHelper.Round(wrParams.Quantity, 4), 4);

                _priceListSeqNum = inventory.PriceListSeqNum;
                _colorSeqNum = inventory.ColorSeqNum;
                // RollNum and SeqNum carry the item's own number and sequence. Units is the
                // received count itself, with no width conversion.
                _rollNum = inventory.Item_Num;
                _seqNum = inventory.SeqNum;
                _units = wrParams.Quantity;

                //quantity resolved
                if (wrParams.Quantity >= inventory.Qty_Resv)
                {
                    // Reserved is the smaller of quantity and Qty_Resv, as in the roll branch.
                    _amountResverved = inventory.Qty_Resv;
                }
                else
                {
                    _amountResverved = wrParams.Quantity;
                }

                _amountUsed = inventory.Qty_Used;
                // Available here is quantity minus the full reserved amount, floored at zero.
                // Quantity 4 with 6 reserved gives -2, which is stored as 0; quantity 10 with 6
                // reserved gives 4.
                _amountAvailable = wrParams.Quantity - inventory.Qty_Resv;
                if (_amountAvailable < 0)
                {
                    _amountAvailable = 0;
                }

                // Item costs and load are rounded to four places before they feed the total value.
                _grossCost = MathHelper.Round(inventory.Grs_Cost, 4);
                _netCost = MathHelper.Round(inventory.Net_Cost, 4);
                _load = MathHelper.Round(inventory.Load, 4);

                if (wrParams.UnitPrice <= 0)
                {
                    _unitPrice = inventory.Unit_Price;
                }
                else
                {
                    // A positive item price is stored as entered, without the display conversion
                    // used in the roll branch.
                    _unitPrice = wrParams.UnitPrice;
                }

                // Total value is units times the rounded net cost, rounded to two places. 4 units
                // at 12.3456 give 49.3824, stored as 49.38.
                _totalValue = MathHelper.Round(_units * _netCost, 2);
                _supplier = inventory.Supplier;
                _purchaseOrderNumber = inventory.PONumber;
                _totalFreight = 0;
                // Items have no width or beginning length, so these stay 0. As a result, the cut
                // loop below starts its position at 0 for items.
                _width = 0;
                _itemLength = inventory.ItemLength;
                _itemWidth = inventory.ItemWidth;
                _initialWidth = 0;
                _beginningLength = 0;
                // PO value uses the unrounded gross cost times the quantity originally received on
                // the inventory item.
                _purchaseOrderValue = MathHelper.Round(inventory.Grs_Cost * inventory.Qty_Rcvd, 2);
                _style = inventory.Style;
                _color = inventory.Color;
                // When the order-entry setting for item product groups is on and the PO line has a
                // non-blank supplier color number, that number replaces the item number as
                // RollNum.
                if (DbLogon.SystemConfiguration.OrderEntry.UseItemProductsGroup && !string.IsNullOrWhiteSpace(purchaseOrder.PurchaseOrder.SupColorNum))
                {
                    _rollNum = purchaseOrder.PurchaseOrder.SupColorNum;
                }

                if (wrParams.Store > 0)
                {
                    _store = wrParams.Store;
                }
                else
                {
                    _store = inventory.Store;
                }
                _errm = inventory.ERRM;
                _serialNumber = inventory.SerialNo;
                _construction = inventory.Construction;
                _priceCode = inventory.PriceCode;
                _fiberType = inventory.FiberType;
                // Item total freight is the plain sum of freight, factor and load, without the
                // display conversion used for rolls.
                _freightFactor = Product.GetFreightFactor(inventory.PriceListSeqNum);
                _totalFreight = _freight + _freightFactor + _load;
                _countryofOrigin = inventory.CountryofOrigin;
            }

            // Each chosen cut becomes a history row, numbered from 1 in the order GetBestCuts
            // returned them. position starts at BeginningLength and drops by each cut's amount.
            // For a 35-unit roll split 20, 10 and 5, the rows get positions 35, 15 and 5.
            seqNum = 1;
            position = _beginningLength;
            foreach (var cut in bestCuts)
            {
                if (_isRollGood)
                {
                    // Roll history rows receive the total received quantity, the cut amount and
                    // the running position. Item rows receive the history row's own quantity and
                    // the cut amount. All of them carry this line's FileSeqNum.
                    _receivedRollHistory.Add(new ReceivedRollHistoryJsonModel(cut.Item1.RollHistory, seqNum, _fileSeqNum, wrParams.Quantity, cut.Item2, position));
                }
                else
                {
                    _receivedItemHistory.Add(new ReceivedItemHistoryJsonModel(cut.Item1.ItemHistory, seqNum, _fileSeqNum, cut.Item1.Quantity, cut.Item2));
                }
                position -= cut.Item2;
                seqNum++;
            }
        }

        /// <summary>
        /// Picks on-order history rows to absorb totalQuantity and the amount given to each. Each
        /// pass scans the remaining rows in list order up to the first row larger than what is
        /// left. It takes the row just before that one, or the last row if none is larger,
        /// subtracts that row's full quantity and removes it. When the first remaining row is
        /// already larger, that row takes the remainder and the search stops. Example: rows 10, 20
        /// and 50 against 35 yield (20,20), (10,10), (50,5).
        /// </summary>
        private List<Tuple<HistoryWrapper, double>> GetBestCuts(List<HistoryWrapper> toBeSortedValues, double totalQuantity, int roundDigits)
        {
            List<Tuple<HistoryWrapper, double>> returnValues = new List<Tuple<HistoryWrapper, double>>();
            // Works on a copy of the list, so removing chosen rows leaves the caller's list
            // untouched.
            List<HistoryWrapper> toBeSorted = new List<HistoryWrapper>(toBeSortedValues);
            // The target is rounded here and again at each comparison, so a float remainder such
            // as 14.999999 compares as 15.00 at two digits.
            double toBeSatisfied = MathHelper.Round(totalQuantity, roundDigits);
            //verify that we have taken in values
            if ((toBeSorted != null) && (toBeSorted.Count > 0) && (MathHelper.Round(toBeSatisfied, roundDigits) > 0))
            {
                //if there's only 1, return the full history in 1 history record (Inventory update will account for overages)
                if (toBeSorted.Count == 1)
                {
                    // With a single candidate, the whole quantity is assigned to it, capped at the
                    // row's own quantity by CalculateQuantity. A row of 50 against 35 gets 35; a
                    // row of 20 against 35 gets 20.
                    returnValues.Add(new Tuple<HistoryWrapper, double>(toBeSorted[0], CalculateQuantity(toBeSorted[0], toBeSatisfied, roundDigits)));
                }
                else
                {
                    // historyCount drives the scan. wasFound starts true and turns false once the
                    // first remaining row is larger than what is left; the loop then ends after
                    // that row is used.
                    int historyCount = 0;
                    bool wasFound = true;
                    do
                    {
                        //set up for search for next best history record to cut from
                        historyCount = 0;
                        //search for next best number
                        for (; historyCount < toBeSorted.Count; historyCount++)
                        {
                            //compares the Ordered amount (Roll Length or batch)
                            if (MathHelper.Round(toBeSorted[historyCount].Quantity, roundDigits) > MathHelper.Round(toBeSatisfied, roundDigits))
                            {
                                //have to make sure we at least take at least 1, then compare the first in the next loop
                                if (historyCount != 0)
                                {
                                    // Stops at the first row larger than the remainder. The
                                    // decrement after the loop steps back to the row before it,
                                    // which is the one taken.
                                    break;
                                }
                                else
                                {
                                    // The very first remaining row is already larger than the
                                    // remainder, so it becomes the final row used and the loop
                                    // stops after it.
                                    wasFound = false;
                                    break;
                                }
                            }
                        }
                        //decrement historyCount, because at the end we always go 1 too far.
                        historyCount--;

                        //if we went past our boundary, set to 0
                        if (historyCount < 0)
                        {
                            // Reached only when the first row was larger than the remainder. Index
                            // 0 is taken and this becomes the last pass.
                            historyCount = 0;
                            wasFound = false;
                        }

                        //add the historyData
                        returnValues.Add(new Tuple<HistoryWrapper, double>(toBeSorted[historyCount], CalculateQuantity(toBeSorted[historyCount], toBeSatisfied, 4)));

                        //decrement
                        toBeSatisfied -= (MathHelper.Round(toBeSorted[historyCount].Quantity, roundDigits));
                        // The row's full quantity is subtracted even when CalculateQuantity gave
                        // it less. The remainder can then go to zero or below, which ends the
                        // loop; for example 5 left minus a row of 50 gives -45.
                        toBeSorted.RemoveAt(historyCount);

                        //set up for the next loop
                        historyCount = 0;
                    } while (wasFound && (toBeSorted.Count > 0) && (MathHelper.Round(toBeSatisfied, roundDigits) > 0)); //detects if we still have used our quantity up
                }
            }

            // Returns an empty list when there are no candidates or when the rounded quantity is
            // zero or negative.
            return returnValues;
        }

        /// <summary>
        /// Calculates the quantity to put against the history record
        /// </summary>
        private double CalculateQuantity(HistoryWrapper lineAmount, double quantity, int roundDigits)
        {
            //if we have capacity, then it will go in the amount (Since this is post, Amt Received attribute will have already been updated)
            if (MathHelper.Round(lineAmount.Quantity, roundDigits) <= MathHelper.Round(quantity, roundDigits))
            {
                // Returns the smaller of the row's quantity and the remaining quantity, both
                // rounded to roundDigits. A row of 20 against 35 gives 20, a row of 50 against 5
                // gives 5, and equal values return the row's quantity.
                return MathHelper.Round(lineAmount.Quantity, roundDigits);
            }
            //else add the liner quantity away (Currently have to go to yards from feet atm)
            else
            {
                return MathHelper.Round(quantity, roundDigits);
            }
        }

        #region Properties

        /// <summary>
        /// Json.NET can use the private setters because each property carries JsonProperty, so JSON
        /// input fills the same fields the constructors fill. NullValueHandling.Ignore only matters
        /// for members that can be null: strings, the date and the two lists.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double AmountAvailable
        {
            get
            {
                return _amountAvailable;
            }
            private set
            {
                _amountAvailable = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double AmountReserved
        {
            get
            {
                return _amountResverved;
            }
            private set
            {
                _amountResverved = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double AmountUsed
        {
            get
            {
                return _amountUsed;
            }
            private set
            {
                _amountUsed = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int Backing
        {
            get
            {
                return _backing;
            }
            private set
            {
                _backing = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double BeginningLength
        {
            get
            {
                return _beginningLength;
            }
            private set
            {
                _beginningLength = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string BlankSpace2
        {
            get
            {
                return _blankSpace2;
            }
            private set
            {
                // String setters normalize JSON input with EvalStringIgnoreTab and upper-casing,
                // the same form the reader constructor produces from table rows.
                _blankSpace2 = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Comments
        {
            get
            {
                return _comments;
            }
            private set
            {
                _comments = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ColorNumber
        {
            get
            {
                return _colorNumber;
            }
            private set
            {
                _colorNumber = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int ColorType
        {
            get
            {
                return _colorType;
            }
            private set
            {
                _colorType = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Color
        {
            get
            {
                return _color;
            }
            private set
            {
                _color = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool CostReceive
        {
            get
            {
                return _costReceive;
            }
            private set
            {
                _costReceive = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool CutDeduct
        {
            get
            {
                return _cutDeduct;
            }
            private set
            {
                _cutDeduct = value;
            }
        }

        /// <summary>
        /// DateReceived is the only property with a public setter. It is written to and read from
        /// JSON through ZenlavoDateConverter.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Types.Date DateReceived
        {
            get
            {
                return _dateReceived;
            }
            set
            {
                _dateReceived = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double DiscountRate
        {
            get
            {
                return _discountRate;
            }
            private set
            {
                _discountRate = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DyeLot
        {
            get
            {
                return _dyeLot;
            }
            private set
            {
                _dyeLot = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int FiberType
        {
            get
            {
                return _fiberType;
            }
            private set
            {
                _fiberType = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int FileSeqNum
        {
            get
            {
                return _fileSeqNum;
            }
            private set
            {
                _fileSeqNum = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double Freight
        {
            get
            {
                return _freight;
            }
            private set
            {
                _freight = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double FreightFactor
        {
            get
            {
                return _freightFactor;
            }
            private set
            {
                _freightFactor = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double GrossCost
        {
            get
            {
                return _grossCost;
            }
            private set
            {
                _grossCost = value;
            }
        }

        /// <summary>
        /// The property name is the JSON key, so this spelling appears in the JSON; the value maps
        /// to INIT_BEGLENGTH.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double IinitialBeginningLength
        {
            get
            {
                return _initialBeginningLength;
            }
            private set
            {
                _initialBeginningLength = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string InitialRollNum
        {
            get
            {
                return _initialRollNum;
            }
            private set
            {
                _initialRollNum = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int InitialSeqNum
        {
            get
            {
                return _initialSeqNum;
            }
            private set
            {
                _initialSeqNum = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double InitialWidth
        {
            get
            {
                return _initialWidth;
            }
            private set
            {
                _initialWidth = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string InvoiceNumber
        {
            get
            {
                return _invoiceNumber;
            }
            private set
            {
                _invoiceNumber = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int InvoiceDate
        {
            get
            {
                return _invoiceDate;
            }
            private set
            {
                _invoiceDate = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string InvoiceType
        {
            get
            {
                return _invoiceType;
            }
            private set
            {
                _invoiceType = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ItemLength
        {
            get
            {
                return _itemLength;
            }
            private set
            {
                _itemLength = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ItemWidth
        {
            get
            {
                return _itemWidth;
            }
            private set
            {
                _itemWidth = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string LadingNumber
        {
            get
            {
                return _ladingNumber;
            }
            private set
            {
                _ladingNumber = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double Load
        {
            get
            {
                return _load;
            }
            private set
            {
                _load = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Location
        {
            get
            {
                return _location;
            }
            private set
            {
                _location = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Manufacturer
        {
            get
            {
                return _manufacturer;
            }
            private set
            {
                _manufacturer = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double NetCost
        {
            get
            {
                return _netCost;
            }
            private set
            {
                _netCost = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double Pile
        {
            get
            {
                return _pile;
            }
            private set
            {
                _pile = value;
            }
        }

        /// <summary>
        /// PurchaseOrderNumber holds the inventory's PO number. PurchaseOrderNum, below, holds the
        /// purchase order's own number.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PurchaseOrderNumber
        {
            get
            {
                return _purchaseOrderNumber;
            }
            private set
            {
                _purchaseOrderNumber = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PurchaseOrderNum
        {
            get
            {
                return _purchaseOrderNum;
            }
            private set
            {
                _purchaseOrderNum = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int PurchaseOrderLine
        {
            get
            {
                return _purchaseOrderLine;
            }
            private set
            {
                _purchaseOrderLine = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ProductCode
        {
            get
            {
                return _productCode;
            }
            private set
            {
                _productCode = value.EvalStringIgnoreTab().ToUpper();
                // The inventory type is recomputed from the normalized code, so InvType follows
                // every product code assigned from JSON.
                _invType = Flags.InventoryTypeHelper.ToInvTypeString(Common.ProdCode.InvType(_productCode));
            }
        }

        [JsonIgnore]
        public string InvType
        {
            get
            {
                return _invType;
            }
        }

        [JsonIgnore]
        public bool IsRollGood
        {
            get
            {
                // Set only by the reader and purchase-order constructors, from the inventory type.
                return _isRollGood;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PrivateLabelCo
        {
            get
            {
                return _privateLabelCo;
            }
            private set
            {
                _privateLabelCo = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        /// <summary>
        /// The property name is the JSON key, so this spelling appears in the JSON as well.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double QuantiyReceived
        {
            get
            {
                return _quantiyReceived;
            }
            private set
            {
                _quantiyReceived = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int Quality
        {
            get
            {
                return _quality;
            }
            private set
            {
                _quality = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string RollCut
        {
            get
            {
                return _rollCut;
            }
            private set
            {
                _rollCut = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string RollNum
        {
            get
            {
                return _rollNum;
            }
            private set
            {
                _rollNum = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string RunLot
        {
            get
            {
                return _runLot;
            }
            private set
            {
                _runLot = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool SatisfyPO
        {
            get
            {
                return _satisfyPO;
            }
            private set
            {
                _satisfyPO = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int SeqNum
        {
            get
            {
                return _seqNum;
            }
            private set
            {
                _seqNum = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string SerialNumber
        {
            get
            {
                return _serialNumber;
            }
            private set
            {
                _serialNumber = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Sidemark
        {
            get
            {
                return _sidemark;
            }
            private set
            {
                _sidemark = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool SoftReserve
        {
            get
            {
                return _softReserve;
            }
            private set
            {
                _softReserve = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool TalneViaFlag
        {
            get
            {
                return _talneViaFlag;
            }
            private set
            {
                _talneViaFlag = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string TalneViaGroup
        {
            get
            {
                return _talneViaGroup;
            }
            private set
            {
                _talneViaGroup = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string TalneViaSurface
        {
            get
            {
                return _talneViaSurface;
            }
            private set
            {
                _talneViaSurface = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string TalneViaDept
        {
            get
            {
                return _talneViaDept;
            }
            private set
            {
                _talneViaDept = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string TalneViaQuality
        {
            get
            {
                return _talneViaQuality;
            }
            private set
            {
                _talneViaQuality = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int Store
        {
            get
            {
                return _store;
            }
            private set
            {
                _store = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Style
        {
            get
            {
                return _style;
            }
            private set
            {
                _style = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string StyleNumber
        {
            get
            {
                return _styleNumber;
            }
            private set
            {
                // This setter does not upper-case, so a JSON value keeps its case. The reader
                // constructor does upper-case STYLE_NUM.
                _styleNumber = value.EvalStringIgnoreTab();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int StyleType
        {
            get
            {
                return _styleType;
            }
            private set
            {
                _styleType = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Supplier
        {
            get
            {
                return _supplier;
            }
            private set
            {
                _supplier = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int SystemRefNum
        {
            get
            {
                return _systemRefNum;
            }
            private set
            {
                _systemRefNum = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool Tagged
        {
            get
            {
                return _tagged;
            }
            // Only rows with TAGGED=1 are read back from the temp table, so an instance with
            // Tagged false produces no model in GetModel.
            private set
            {
                _tagged = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double TotalFreight
        {
            get
            {
                return _totalFreight;
            }
            private set
            {
                _totalFreight = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double TotalValue
        {
            get
            {
                return _totalValue;
            }
            private set
            {
                _totalValue = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ToxicityNumber
        {
            get
            {
                return _toxicityNumber;
            }
            private set
            {
                _toxicityNumber = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double Units
        {
            get
            {
                return _units;
            }
            private set
            {
                _units = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double UnitPrice
        {
            get
            {
                return _unitPrice;
            }
            private set
            {
                _unitPrice = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string UnitOfMeasure
        {
            get
            {
                return _unitOfMeasure;
            }
            private set
            {
                _unitOfMeasure = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double Weight
        {
            get
            {
                return _weight;
            }
            private set
            {
                _weight = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double Width
        {
            get
            {
                return _width;
            }
            private set
            {
                _width = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool PrintTag
        {
            get
            {
                return _printTag;
            }
            private set
            {
                _printTag = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double SellingPrice
        {
            get
            {
                return _sellingPrice;
            }
            private set
            {
                _sellingPrice = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int NumberOfTags
        {
            get
            {
                return _numberOfTags;
            }
            private set
            {
                _numberOfTags = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double MSRP
        {
            get
            {
                return _msrp;
            }
            private set
            {
                _msrp = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double Retail
        {
            get
            {
                return _retail;
            }
            private set
            {
                _retail = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public byte DotColor
        {
            get
            {
                return _dotColor;
            }
            private set
            {
                _dotColor = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string CartonEA
        {
            get
            {
                return _cartonEA;
            }
            private set
            {
                _cartonEA = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string CartonSF
        {
            get
            {
                return _cartonSF;
            }
            private set
            {
                _cartonSF = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double CartonSellPrice
        {
            get
            {
                return _cartonSellPrice;
            }
            private set
            {
                _cartonSellPrice = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double ReceiveBeginningLength
        {
            get
            {
                return _receiveBeginningLength;
            }
            private set
            {
                _receiveBeginningLength = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double ReceiveBeginningWidth
        {
            get
            {
                return _receiveBeginningWidth;
            }
            private set
            {
                _receiveBeginningWidth = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool SpecialMessage
        {
            get
            {
                return _specialMessage;
            }
            private set
            {
                _specialMessage = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int ColorSeqNum
        {
            get
            {
                return _colorSeqNum;
            }
            private set
            {
                _colorSeqNum = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string SKU
        {
            get
            {
                return _sku;
            }
            private set
            {
                _sku = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string UPC
        {
            get
            {
                return _upc;
            }
            private set
            {
                _upc = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int PriceListSeqNum
        {
            get
            {
                return _priceListSeqNum;
            }
            private set
            {
                _priceListSeqNum = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public byte Status
        {
            get
            {
                return _status;
            }
            private set
            {
                _status = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Filler
        {
            get
            {
                return _filler;
            }
            private set
            {
                _filler = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool MultiRoll
        {
            get
            {
                return _multiRoll;
            }
            private set
            {
                _multiRoll = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool MultiMaster
        {
            get
            {
                return _multiMaster;
            }
            private set
            {
                _multiMaster = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ManfacturerSKU
        {
            get
            {
                return _manfacturerSKU;
            }
            private set
            {
                _manfacturerSKU = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool CostingTagged
        {
            get
            {
                return _costingTagged;
            }
            private set
            {
                _costingTagged = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int ECASNItemSeqNum
        {
            get
            {
                return _ecAsnItemSeqNum;
            }
            private set
            {
                _ecAsnItemSeqNum = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool ERRM
        {
            get
            {
                return _errm;
            }
            private set
            {
                _errm = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double PurchaseOrderValue
        {
            get
            {
                return _purchaseOrderValue;
            }
            private set
            {
                _purchaseOrderValue = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public double UserReal1
        {
            get
            {
                return _userReal1;
            }
            private set
            {
                _userReal1 = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Collection
        {
            get
            {
                return _collection;
            }
            private set
            {
                _collection = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PriceCode
        {
            get
            {
                return _priceCode;
            }
            private set
            {
                _priceCode = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Construction
        {
            get
            {
                return _construction;
            }
            private set
            {
                _construction = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int CountryofOrigin
        {
            get
            {
                return _countryofOrigin;
            }
            private set
            {
                _countryofOrigin = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PrivateCollection
        {
            get
            {
                return _privateCollection;
            }
            private set
            {
                _privateCollection = value.EvalStringIgnoreTab().ToUpper();
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool UseTotalValueEntered
        {
            get
            {
                return _useTotalValueEntered;
            }
            private set
            {
                _useTotalValueEntered = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<ReceivedRollHistoryJsonModel> ReceivedRollHistory
        {
            get
            {
                return _receivedRollHistory;
            }
            set
            {
                _receivedRollHistory = value;

                // A null assignment is replaced with an empty list, so the list GetModel iterates
                // stays non-null.
                if (_receivedRollHistory == null)
                {
                    _receivedRollHistory = new List<ReceivedRollHistoryJsonModel>();
                }
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<ReceivedItemHistoryJsonModel> ReceivedItemHistory
        {
            get
            {
                return _receivedItemHistory;
            }
            set
            {
                _receivedItemHistory = value;

                // Same null replacement for the item history list.
                if (_receivedItemHistory == null)
                {
                    _receivedItemHistory = new List<ReceivedItemHistoryJsonModel>();
                }
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Turns every tagged row of existing temp tables into a ReceivedRollItem, after
        /// DataCleanup has reworked the roll history rows. The tables are not dropped here.
        /// </summary>
        public static List<ReceivedRollItem> ModelFromTempTables(string tmpRollTable, string tmpRollHistoryTable, string tmpItemHistoryTable)
        {
            List<ReceivedRollItem> toReturn = new List<ReceivedRollItem>();

            // DataCleanup changes the roll history table in place before the rows are read.
            foreach (ReceivedRollItemJsonModel cur in DataCleanup(tmpRollTable, tmpRollHistoryTable, tmpItemHistoryTable))
            {
                toReturn.Add(new ReceivedRollItem(cur));
            }

            return toReturn;
        }

        /// <summary>
        /// Round-trips this instance through SQL Server so the ReceivedRollItem is built from table
        /// rows. It creates the three temp tables, inserts this row and every history row, runs
        /// DataCleanup, and builds the model only when exactly one row comes back. Otherwise it
        /// returns null, for example when Tagged is false or the insert failed. The temp tables are
        /// dropped before returning.
        /// </summary>
        public ReceivedRollItem GetModel()
        {
            ReceivedRollItem returnValue = null;

            // This command creates and later drops the tables. InsertIntoTable and the reads take
            // their own commands from DbLogon.
            using (SqlCommand commonCommand = DbLogon.SqlCommand)
            {
                //create temp tables
                string tableName = ReceivedRollItemJsonModel.CreateTempTable(commonCommand);
                // Each history type creates its own temp table. The three names are then passed
                // together to DataCleanup.
                string historyRollTableName = ReceivedRollHistoryJsonModel.CreateTempTable(commonCommand);
                string historyItemTableName = ReceivedItemHistoryJsonModel.CreateTempTable(commonCommand);

                //add record to it
                this.InsertIntoTable(tableName);

                // Both history lists are written regardless of roll or item. The reader
                // constructor later loads only the list that matches the product's inventory type.
                foreach (ReceivedRollHistoryJsonModel cur in this.ReceivedRollHistory)
                {
                    cur.InsertIntoTable(historyRollTableName);
                }
                foreach (ReceivedItemHistoryJsonModel cur in this.ReceivedItemHistory)
                {
                    cur.InsertIntoTable(historyItemTableName);
                }

                //now we clean up the data with that table name
                var gotFromTemp = DataCleanup(tableName, historyRollTableName, historyItemTableName);

                //if we got one, then go back over getting that one
                if (gotFromTemp.Count == 1)
                {
                    // Exactly one row is expected, because this instance is the only item row
                    // inserted into the fresh table.
                    returnValue = new ReceivedRollItem(gotFromTemp[0]);
                }

                //drop temp table
                commonCommand.CommandText = "DROP TABLE " + tableName;
                // Each table is dropped with its own statement, reusing the same command by
                // replacing its text.
                SqlHelper.ExecuteTableCreateDelete(commonCommand);

                commonCommand.CommandText = "DROP TABLE " + historyRollTableName;
                SqlHelper.ExecuteTableCreateDelete(commonCommand);

                commonCommand.CommandText = "DROP TABLE " + historyItemTableName;
                SqlHelper.ExecuteTableCreateDelete(commonCommand);
            }

            return returnValue;
        }

        /// <summary>
        /// This function assumes that your rolls are in 1 table and your history's are in another.
        /// </summary>
        public static List<ReceivedRollItemJsonModel> DataCleanup(string tmpRollTable, string tmpRollHistoryTable, string tmpItemHistoryTable)
        {
            // Double quotes around the names are stripped because the names are wrapped in
            // brackets in the SQL below.
            tmpRollTable = tmpRollTable.Trim('\"');
            tmpRollHistoryTable = tmpRollHistoryTable.Trim('\"');
            tmpItemHistoryTable = tmpItemHistoryTable.Trim('\"');

            //Handle redistributing quantity onto the next point after the initial load takes place to avoid additional overage.
            //setup Temp Table for RedistributeTempRollHst to look at
            string originalTempRollHstTable = SqlHelper.CreateTempTableName("RedistributeTempRollHst", false);

            // The cleanup statements run one after another on one command. Order matters, because
            // each step reads what the previous one wrote.
            using (SqlCommand commonCommand = DbLogon.SqlCommand)
            {
                // Builds a working table of the roll numbers that have more than one non-original
                // history row. A and B both start as that roll's total Amt_Rcvd, and S counts its
                // rows. The cursor below consumes A while B keeps the total.
                commonCommand.CommandText = $"SELECT [RH_Roll_Num],Sum([Amt_Rcvd]) A,Sum([Amt_Rcvd]) B,COUNT(*) S " +
                                            $"INTO [dbo].[{originalTempRollHstTable}] " +
                                            $"FROM [dbo].[{tmpRollHistoryTable}] WITH(NOLOCK) WHERE [Original]=0 GROUP BY [RH_Roll_Num] " +
                                            $"HAVING COUNT(*)>1";
                SqlHelper.ExecuteNonQuery(commonCommand);

                // Rolls with a single non-original row need no redistribution, so their RHBeg_Len
                // is simply set to Beg_Length.
                commonCommand.CommandText = $"UPDATE [dbo].[{tmpRollHistoryTable}] SET [RHBeg_Len]=[Beg_Length] WHERE [RH_Roll_Num] " +
                                            $"NOT IN (SELECT [RH_Roll_Num] FROM [dbo].[{originalTempRollHstTable}]) AND [Original]=0";
                SqlHelper.ExecuteNonQuery(commonCommand);

                //use cursor to adjust modified temp rh table
                commonCommand.CommandText = "DECLARE @PostAmt Float,@RH_Roll_Num VarChar(20),@SeqNum Int,@Amt_Rcvd Float,@TotalToPost Float,@Beg_Length Float " +
                                            Environment.NewLine +
                                            $"DECLARE Cur Cursor For SELECT [RH_Roll_Num],[SeqNum],[Amt_Rcvd],[Beg_Length] FROM [dbo].{tmpRollHistoryTable} WHERE [RH_Roll_Num] " +
                                                $"IN (SELECT [RH_Roll_Num] FROM [dbo].[{originalTempRollHstTable}]) AND [Original]=0 ORDER BY [RH_Roll_Num],[SeqNum] " +
                                            Environment.NewLine +
                                            "OPEN Cur " + Environment.NewLine +
                                            "Fetch Next From Cur Into @RH_Roll_Num, @SeqNum, @Amt_Rcvd, @Beg_Length " +
                                            Environment.NewLine +
                                            "WHILE @@FETCH_STATUS = 0 " + Environment.NewLine +
                                            "BEGIN " + Environment.NewLine +
                                            $"  SET @PostAmt = (Select A From [dbo].[{originalTempRollHstTable}] Where RH_Roll_Num = @RH_Roll_Num) " +
                                            Environment.NewLine +
                                                $"  SET @TotalToPost = (Select B From [dbo].[{originalTempRollHstTable}] Where RH_Roll_Num = @RH_Roll_Num) " +
                                            Environment.NewLine +
                                                $"  UPDATE {tmpRollHistoryTable} SET RHBeg_Len = @Beg_Length - (@TotalToPost - @PostAmt) WHERE SeqNum = @SeqNum AND RH_Roll_Num = @RH_Roll_Num " +
                                            Environment.NewLine +
                                                $"  UPDATE {originalTempRollHstTable} SET A=A - @Amt_Rcvd WHERE RH_Roll_Num = @RH_Roll_Num " +
                                            Environment.NewLine +
                                                "  Fetch Next From Cur Into @RH_Roll_Num, @SeqNum, @Amt_Rcvd, @Beg_Length " +
                                            Environment.NewLine +
                                            "END " + Environment.NewLine+
                                            "CLOSE Cur " + Environment.NewLine +
                                            "DEALLOCATE Cur";


                // Walks the multi-row rolls in roll and SeqNum order. Each row's RHBeg_Len becomes
                // Beg_Length minus what earlier rows of that roll already took (B - A), and then A
                // drops by this row's Amt_Rcvd. Example: Beg_Length 100 with rows of 10 and 5. A =
                // B = 15; row 1 gets 100 - 0 = 100 and A becomes 5; row 2 gets 100 - 10 = 90.
                SqlHelper.ExecuteCursor(commonCommand);

                //delete sumarized extra roll hst data
                commonCommand.CommandText = $"DELETE [dbo].[{tmpRollHistoryTable}] WHERE [Original]=0 AND [Amt_Rcvd]=0";
                // Once the beginning lengths are set, non-original rows that received nothing are
                // removed.
                SqlHelper.ExecuteDelete(commonCommand);

                commonCommand.CommandText = $"DELETE [dbo].[{tmpRollHistoryTable}] WHERE [Original]=1";
                // Rows flagged Original are removed as well, leaving only the received rows for
                // the reader constructor to load.
                SqlHelper.ExecuteDelete(commonCommand);

                //drop temp table
                commonCommand.CommandText = $"DROP TABLE [dbo].[{originalTempRollHstTable}]";
                // The working table is dropped before the rows are read back.
                SqlHelper.ExecuteTableCreateDelete(commonCommand);
            }

            //perform data conversions (other data cleanup will occur internally but will not be persisted in database)
            return ReceivedRollItemJsonModel.GetFromTempTable(tmpRollTable, tmpRollHistoryTable, tmpItemHistoryTable);
        }

        public override string ToString()
        {
            // Returns the inventory PO number (PONUMBER), not the purchase order's own PoNum.
            return _purchaseOrderNumber;
        }

        /// <summary>
        /// Creates a uniquely named table with this class's columns and returns its name. It
        /// returns null when creation fails or throws. The name is then used by InsertIntoTable,
        /// DataCleanup and GetFromTempTable.
        /// </summary>
        public static string CreateTempTable(SqlCommand commonCommand)
        {
            string toReturn = SqlHelper.CreateTempTableName("ReceivedRollItem", false);
            try
            {
                // Column sizes bound what can be stored; for example, LADINGNUM char(12) matches
                // the 12-character cut in the purchase-order constructor. FILE_SEQNUM is the
                // primary key and the ROLL_NUM and SEQ_NUM pair must be unique. Two rows in one
                // table therefore need different file sequence numbers and different roll/sequence
                // pairs.
                commonCommand.CommandText = "CREATE TABLE [" + toReturn + "] (" +
                "[AMT_AVAIL] float," +
                "[AMT_RESV] float," +
                "[AMT_USED] float," +
                "[BACKING] int," +
                "[BEG_LENGTH] float," +
                "[BLANKSPACE2] char(2)," +
                "[COMMENTS] char(30)," +
                "[COLORNUM] char(80)," +
                "[COLORTYPE] int," +
                "[COLOR] char(80)," +
                "[COST_RECEIVE] tinyint," +
                "[CUT_DEDUCT] tinyint," +
                "[DATE_RCVD] VarChar(9)," +
                "[DISC_RATE] float," +
                "[DYE_LOT] char(48)," +
                "[FIBERTYPE] int," +
                "[FILE_SEQNUM] int NOT NULL," +
                "[FREIGHT] float," +
                "[FREIGHT_FACTOR] float," +
                "[GROSS_COST] float," +
                "[INIT_BEGLENGTH] float," +
                "[INIT_ROLLNUM] varchar(48) NOT NULL," +
                "[INIT_SEQNUM] int NOT NULL," +
                "[INIT_WIDTH] float," +
                "[INV_NUM] varchar(22)," +
                "[INV_DATE] int," +
                "[INV_TYPE] char(1)," +
                "[ITEMLENGTH] varchar(7)," +
                "[ITEMWIDTH] varchar(7)," +
                "[LADINGNUM] char(12)," +
                "[LOAD] float," +
                "[LOCATION] varchar(12)," +
                "[MANF] char(80)," +
                "[NET_COST] float," +
                "[PILE] float," +
                "[PONUMBER] char(12) NOT NULL," +
                "[PONUM] varchar(8)," +
                "[POLINE] smallint," +
                "[PR_CODE] char(2) NOT NULL," +
                "[PRIVLABELCO] char(80)," +
                "[QTY_RCVD] float," +
                "[QUALITY] int," +
                "[ROLL_CUT] char(1)," +
                "[ROLL_NUM] varchar(48) NOT NULL," +
                "[RUNLOT] char(48)," +
                "[SATPO] tinyint," +
                "[SEQ_NUM] int," +
                "[SERIALNO] char(40)," +
                "[SIDEMARK] char(20)," +
                "[SOFTRESERVE] tinyint," +
                "[STNMTN_FLAG] tinyint," +
                "[STNMTN_GROUP] varchar(25)," +
                "[STNMTN_SURFACE] varchar(25)," +
                "[STNMTN_DEPT] varchar(25)," +
                "[STNMTN_QUALITY] varchar(25)," +
                "[STORE] int NOT NULL," +
                "[STYLE] char(80)," +
                "[STYLE_NUM] char(48)," +
                "[STYLETYPE] int," +
                "[SUPPLIER] char(80) NOT NULL," +
                "[SYSTEMREFNUM] int," +
                "[TAGGED] tinyint," +
                "[TOT_FREIGHT] float," +
                "[TOTAL_VALUE] float," +
                "[TOXICITYNUM] char(18)," +
                "[UNITS] float," +
                "[UNIT_PRICE] float," +
                "[UOM] char(4)," +
                "[WEIGHT] float," +
                "[WIDTH] float," +
                "[PRINT_TAG] tinyint," +
                "[SELLING_PRICE] float," +
                "[NUM_OF_TAGS] smallint," +
                "[MSRP] float," +
                "[RETAIL] float," +
                "[DOTCOLOR] tinyint," +
                "[CTN_EA] char(15)," +
                "[CTN_SF] char(15)," +
                "[CTN_SELLPRICE] float," +
                "[RECBEGLEN] float," +
                "[RECBEGWID] float," +
                "[SPECIALMESSAGE] tinyint," +
                "[COLORSEQNUM] int," +
                "[SKU] char(48)," +
                "[UPC] char(48)," +
                "[PRICELISTSEQNUM] int," +
                "[STATUS] tinyint," +
                "[FILLER] char(400)," +
                "[MULTIROLL] tinyint," +
                "[MULTIMASTER] tinyint," +
                "[MANF_SKU] char(48)," +
                "[COSTINGTAGGED] tinyint," +
                "[EC_ASNITEMSEQNUM] int," +
                "[ERRM] tinyint," +
                "[POVALUE] float," +
                "[USERREAL1] float," +
                "[COLLECTION] varchar(80)," +
                "[PRICECODE] varchar(10)," +
                "[CONSTRUCTION] varchar(30)," +
                "[COUNTRYOFORIGIN] int," +
                "[PRIVCOLLECTION] varchar(80)," +
                "[USETOTALVALUEENTERED] tinyint," +
                "UNIQUE([ROLL_NUM] ,[SEQ_NUM])," +
                "PRIMARY KEY([FILE_SEQNUM])" +
                ")";

                // A false result from the helper is reported the same way as an exception: a null
                // name.
                bool worked = SqlHelper.ExecuteTableCreateDelete(commonCommand);

                if (worked == false)
                {
                    toReturn = null;
                }
            }
            catch (Exception)
            {
                // Any exception while building or running the statement also yields null.
                toReturn = null;
            }

            return toReturn;
        }

        /// <summary>
        /// Inserts this instance as one row of the given table, with parameters named after the
        /// columns. Returns the helper's result, or false on any exception. The column list must
        /// stay aligned with CreateTempTable.
        /// </summary>
        public bool InsertIntoTable(string table)
        {
            bool toReturn = false;

            try
            {
                using (SqlCommand commonCommand = DbLogon.SqlCommand)
                {
                    // Field values are passed as parameters, so strings such as comments are not
                    // quoted into the text; only the table name is concatenated.
                    commonCommand.CommandText = "INSERT INTO " + table + "(" +
                    "[AMT_AVAIL]," +
                    "[AMT_RESV]," +
                    "[AMT_USED]," +
                    "[BACKING]," +
                    "[BEG_LENGTH]," +
                    "[BLANKSPACE2]," +
                    "[COMMENTS]," +
                    "[COLORNUM]," +
                    "[COLORTYPE]," +
                    "[COLOR]," +
                    "[COST_RECEIVE]," +
                    "[CUT_DEDUCT]," +
                    "[DATE_RCVD]," +
                    "[DISC_RATE]," +
                    "[DYE_LOT]," +
                    "[FIBERTYPE]," +
                    "[FILE_SEQNUM]," +
                    "[FREIGHT]," +
                    "[FREIGHT_FACTOR]," +
                    "[GROSS_COST]," +
                    "[INIT_BEGLENGTH]," +
                    "[INIT_ROLLNUM]," +
                    "[INIT_SEQNUM]," +
                    "[INIT_WIDTH]," +
                    "[INV_NUM]," +
                    "[INV_DATE]," +
                    "[INV_TYPE]," +
                    "[ITEMLENGTH]," +
                    "[ITEMWIDTH]," +
                    "[LADINGNUM]," +
                    "[LOAD]," +
                    "[LOCATION]," +
                    "[MANF]," +
                    "[NET_COST]," +
                    "[PILE]," +
                    "[PONUMBER]," +
                    "[PONUM]," +
                    "[POLINE]," +
                    "[PR_CODE]," +
                    "[PRIVLABELCO]," +
                    "[QTY_RCVD]," +
                    "[QUALITY]," +
                    "[ROLL_CUT]," +
                    "[ROLL_NUM]," +
                    "[RUNLOT]," +
                    "[SATPO]," +
                    "[SEQ_NUM]," +
                    "[SERIALNO]," +
                    "[SIDEMARK]," +
                    "[SOFTRESERVE]," +
                    "[STNMTN_FLAG]," +
                    "[STNMTN_GROUP]," +
                    "[STNMTN_SURFACE]," +
                    "[STNMTN_DEPT]," +
                    "[STNMTN_QUALITY]," +
                    "[STORE]," +
                    "[STYLE]," +
                    "[STYLE_NUM]," +
                    "[STYLETYPE]," +
                    "[SUPPLIER]," +
                    "[SYSTEMREFNUM]," +
                    "[TAGGED]," +
                    "[TOT_FREIGHT]," +
                    "[TOTAL_VALUE]," +
                    "[TOXICITYNUM]," +
                    "[UNITS]," +
                    "[UNIT_PRICE]," +
                    "[UOM]," +
                    "[WEIGHT]," +
                    "[WIDTH]," +
                    "[PRINT_TAG]," +
                    "[SELLING_PRICE]," +
                    "[NUM_OF_TAGS]," +
                    "[MSRP]," +
                    "[RETAIL]," +
                    "[DOTCOLOR]," +
                    "[CTN_EA]," +
                    "[CTN_SF]," +
                    "[CTN_SELLPRICE]," +
                    "[RECBEGLEN]," +
                    "[RECBEGWID]," +
                    "[SPECIALMESSAGE]," +
                    "[COLORSEQNUM]," +
                    "[SKU]," +
                    "[UPC]," +
                    "[PRICELISTSEQNUM]," +
                    "[STATUS]," +
                    "[FILLER]," +
                    "[MULTIROLL]," +
                    "[MULTIMASTER]," +
                    "[MANF_SKU]," +
                    "[COSTINGTAGGED]," +
                    "[EC_ASNITEMSEQNUM]," +
                    "[ERRM]," +
                    "[POVALUE]," +
                    "[USERREAL1]," +
                    "[COLLECTION]," +
                    "[PRICECODE]," +
                    "[CONSTRUCTION]," +
                    "[COUNTRYOFORIGIN]," +
                    "[PRIVCOLLECTION]," +
                    "[USETOTALVALUEENTERED]" +
                    ") VALUES (" +
                    "@AMT_AVAIL," +
                    "@AMT_RESV," +
                    "@AMT_USED," +
                    "@BACKING," +
                    "@BEG_LENGTH," +
                    "@BLANKSPACE2," +
                    "@COMMENTS," +
                    "@COLORNUM," +
                    "@COLORTYPE," +
                    "@COLOR," +
                    "@COST_RECEIVE," +
                    "@CUT_DEDUCT," +
                    "@DATE_RCVD," +
                    "@DISC_RATE," +
                    "@DYE_LOT," +
                    "@FIBERTYPE," +
                    "@FILE_SEQNUM," +
                    "@FREIGHT," +
                    "@FREIGHT_FACTOR," +
                    "@GROSS_COST," +
                    "@INIT_BEGLENGTH," +
                    "@INIT_ROLLNUM," +
                    "@INIT_SEQNUM," +
                    "@INIT_WIDTH," +
                    "@INV_NUM," +
                    "@INV_DATE," +
                    "@INV_TYPE," +
                    "@ITEMLENGTH," +
                    "@ITEMWIDTH," +
                    "@LADINGNUM," +
                    "@LOAD," +
                    "@LOCATION," +
                    "@MANF," +
                    "@NET_COST," +
                    "@PILE," +
                    "@PONUMBER," +
                    "@PONUM," +
                    "@POLINE," +
                    "@PR_CODE," +
                    "@PRIVLABELCO," +
                    "@QTY_RCVD," +
                    "@QUALITY," +
                    "@ROLL_CUT," +
                    "@ROLL_NUM," +
                    "@RUNLOT," +
                    "@SATPO," +
                    "@SEQ_NUM," +
                    "@SERIALNO," +
                    "@SIDEMARK," +
                    "@SOFTRESERVE," +
                    "@STNMTN_FLAG," +
                    "@STNMTN_GROUP," +
                    "@STNMTN_SURFACE," +
                    "@STNMTN_DEPT," +
                    "@STNMTN_QUALITY," +
                    "@STORE," +
                    "@STYLE," +
                    "@STYLE_NUM," +
                    "@STYLETYPE," +
                    "@SUPPLIER," +
                    "@SYSTEMREFNUM," +
                    "@TAGGED," +
                    "@TOT_FREIGHT," +
                    "@TOTAL_VALUE," +
                    "@TOXICITYNUM," +
                    "@UNITS," +
                    "@UNIT_PRICE," +
                    "@UOM," +
                    "@WEIGHT," +
                    "@WIDTH," +
                    "@PRINT_TAG," +
                    "@SELLING_PRICE," +
                    "@NUM_OF_TAGS," +
                    "@MSRP," +
                    "@RETAIL," +
                    "@DOTCOLOR," +
                    "@CTN_EA," +
                    "@CTN_SF," +
                    "@CTN_SELLPRICE," +
                    "@RECBEGLEN," +
                    "@RECBEGWID," +
                    "@SPECIALMESSAGE," +
                    "@COLORSEQNUM," +
                    "@SKU," +
                    "@UPC," +
                    "@PRICELISTSEQNUM," +
                    "@STATUS," +
                    "@FILLER," +
                    "@MULTIROLL," +
                    "@MULTIMASTER," +
                    "@MANF_SKU," +
                    "@COSTINGTAGGED," +
                    "@EC_ASNITEMSEQNUM," +
                    "@ERRM," +
                    "@POVALUE," +
                    "@USERREAL1," +
                    "@COLLECTION," +
                    "@PRICECODE," +
                    "@CONSTRUCTION," +
                    "@COUNTRYOFORIGIN," +
                    "@PRIVCOLLECTION," +
                    "@USETOTALVALUEENTERED" +
                    ")";

                    // Each parameter name must match a placeholder in the VALUES list. Most bool
                    // flags, the date and DOTCOLOR go through the command's own AddWithValue
                    // helper instead of Parameters.AddWithValue.
                    commonCommand.Parameters.AddWithValue("@AMT_AVAIL", _amountAvailable);
                    commonCommand.Parameters.AddWithValue("@AMT_RESV", _amountResverved);
                    commonCommand.Parameters.AddWithValue("@AMT_USED", _amountUsed);
                    commonCommand.Parameters.AddWithValue("@BACKING", _backing);
                    commonCommand.Parameters.AddWithValue("@BEG_LENGTH", _beginningLength);
                    commonCommand.Parameters.AddWithValue("@BLANKSPACE2", _blankSpace2);
                    commonCommand.Parameters.AddWithValue("@COMMENTS", _comments);
                    commonCommand.Parameters.AddWithValue("@COLORNUM", _colorNumber);
                    commonCommand.Parameters.AddWithValue("@COLORTYPE", _colorType);
                    commonCommand.Parameters.AddWithValue("@COLOR", _color);
                    commonCommand.AddWithValue("@COST_RECEIVE", _costReceive);
                    commonCommand.AddWithValue("@CUT_DEDUCT", _cutDeduct);
                    commonCommand.AddWithValue("@DATE_RCVD", _dateReceived);
                    commonCommand.Parameters.AddWithValue("@DISC_RATE", _discountRate);
                    commonCommand.Parameters.AddWithValue("@DYE_LOT", _dyeLot);
                    commonCommand.Parameters.AddWithValue("@FIBERTYPE", _fiberType);
                    commonCommand.Parameters.AddWithValue("@FILE_SEQNUM", _fileSeqNum);
                    commonCommand.Parameters.AddWithValue("@FREIGHT", _freight);
                    commonCommand.Parameters.AddWithValue("@FREIGHT_FACTOR", _freightFactor);
                    commonCommand.Parameters.AddWithValue("@GROSS_COST", _grossCost);
                    commonCommand.Parameters.AddWithValue("@INIT_BEGLENGTH", _initialBeginningLength);
                    commonCommand.Parameters.AddWithValue("@INIT_ROLLNUM", _initialRollNum);
                    commonCommand.Parameters.AddWithValue("@INIT_SEQNUM", _initialSeqNum);
                    commonCommand.Parameters.AddWithValue("@INIT_WIDTH", _initialWidth);
                    commonCommand.Parameters.AddWithValue("@INV_NUM", _invoiceNumber);
                    commonCommand.Parameters.AddWithValue("@INV_DATE", _invoiceDate);
                    commonCommand.Parameters.AddWithValue("@INV_TYPE", _invoiceType);
                    commonCommand.Parameters.AddWithValue("@ITEMLENGTH", _itemLength);
                    commonCommand.Parameters.AddWithValue("@ITEMWIDTH", _itemWidth);
                    commonCommand.Parameters.AddWithValue("@LADINGNUM", _ladingNumber);
                    commonCommand.Parameters.AddWithValue("@LOAD", _load);
                    commonCommand.Parameters.AddWithValue("@LOCATION", _location);
                    commonCommand.Parameters.AddWithValue("@MANF", _manufacturer);
                    commonCommand.Parameters.AddWithValue("@NET_COST", _netCost);
                    commonCommand.Parameters.AddWithValue("@PILE", _pile);
                    commonCommand.Parameters.AddWithValue("@PONUMBER", _purchaseOrderNumber);
                    commonCommand.Parameters.AddWithValue("@PONUM", _purchaseOrderNum);
                    commonCommand.Parameters.AddWithValue("@POLINE", _purchaseOrderLine);
                    commonCommand.Parameters.AddWithValue("@PR_CODE", _productCode);
                    commonCommand.Parameters.AddWithValue("@PRIVLABELCO", _privateLabelCo);
                    commonCommand.Parameters.AddWithValue("@QTY_RCVD", _quantiyReceived);
                    commonCommand.Parameters.AddWithValue("@QUALITY", _quality);
                    commonCommand.Parameters.AddWithValue("@ROLL_CUT", _rollCut);
                    commonCommand.Parameters.AddWithValue("@ROLL_NUM", _rollNum);
                    commonCommand.Parameters.AddWithValue("@RUNLOT", _runLot);
                    commonCommand.AddWithValue("@SATPO", _satisfyPO);
                    commonCommand.Parameters.AddWithValue("@SEQ_NUM", _seqNum);
                    commonCommand.Parameters.AddWithValue("@SERIALNO", _serialNumber);
                    commonCommand.Parameters.AddWithValue("@SIDEMARK", _sidemark);
                    commonCommand.AddWithValue("@SOFTRESERVE", _softReserve);
                    commonCommand.AddWithValue("@STNMTN_FLAG", _talneViaFlag);
                    commonCommand.Parameters.AddWithValue("@STNMTN_GROUP", _talneViaGroup);
                    commonCommand.Parameters.AddWithValue("@STNMTN_SURFACE", _talneViaSurface);
                    commonCommand.Parameters.AddWithValue("@STNMTN_DEPT", _talneViaDept);
                    commonCommand.Parameters.AddWithValue("@STNMTN_QUALITY", _talneViaQuality);
                    commonCommand.Parameters.AddWithValue("@STORE", _store);
                    commonCommand.Parameters.AddWithValue("@STYLE", _style);
                    commonCommand.Parameters.AddWithValue("@STYLE_NUM", _styleNumber);
                    commonCommand.Parameters.AddWithValue("@STYLETYPE", _styleType);
                    commonCommand.Parameters.AddWithValue("@SUPPLIER", _supplier);
                    commonCommand.Parameters.AddWithValue("@SYSTEMREFNUM", _systemRefNum);
                    commonCommand.AddWithValue("@TAGGED", _tagged);
                    commonCommand.Parameters.AddWithValue("@TOT_FREIGHT", _totalFreight);
                    commonCommand.Parameters.AddWithValue("@TOTAL_VALUE", _totalValue);
                    commonCommand.Parameters.AddWithValue("@TOXICITYNUM", _toxicityNumber);
                    commonCommand.Parameters.AddWithValue("@UNITS", _units);
                    commonCommand.Parameters.AddWithValue("@UNIT_PRICE", _unitPrice);
                    commonCommand.Parameters.AddWithValue("@UOM", _unitOfMeasure);
                    commonCommand.Parameters.AddWithValue("@WEIGHT", _weight);
                    commonCommand.Parameters.AddWithValue("@WIDTH", _width);
                    commonCommand.AddWithValue("@PRINT_TAG", _printTag);
                    commonCommand.Parameters.AddWithValue("@SELLING_PRICE", _sellingPrice);
                    commonCommand.Parameters.AddWithValue("@NUM_OF_TAGS", _numberOfTags);
                    commonCommand.Parameters.AddWithValue("@MSRP", _msrp);
                    commonCommand.Parameters.AddWithValue("@RETAIL", _retail);
                    commonCommand.AddWithValue("@DOTCOLOR", _dotColor);
                    commonCommand.Parameters.AddWithValue("@CTN_EA", _cartonEA);
                    commonCommand.Parameters.AddWithValue("@CTN_SF", _cartonSF);
                    commonCommand.Parameters.AddWithValue("@CTN_SELLPRICE", _cartonSellPrice);
                    commonCommand.Parameters.AddWithValue("@RECBEGLEN", _receiveBeginningLength);
                    commonCommand.Parameters.AddWithValue("@RECBEGWID", _receiveBeginningWidth);
                    commonCommand.Parameters.AddWithValue("@SPECIALMESSAGE", _specialMessage);
                    commonCommand.Parameters.AddWithValue("@COLORSEQNUM", _colorSeqNum);
                    commonCommand.Parameters.AddWithValue("@SKU", _sku);
                    commonCommand.Parameters.AddWithValue("@UPC", _upc);
                    commonCommand.Parameters.AddWithValue("@PRICELISTSEQNUM", _priceListSeqNum);
                    commonCommand.Parameters.AddWithValue("@STATUS", _status);
                    commonCommand.Parameters.AddWithValue("@FILLER", _filler);
                    commonCommand.AddWithValue("@MULTIROLL", _multiRoll);
                    commonCommand.AddWithValue("@MULTIMASTER", _multiMaster);
                    commonCommand.Parameters.AddWithValue("@MANF_SKU", _manfacturerSKU);
                    commonCommand.AddWithValue("@COSTINGTAGGED", _costingTagged);
                    commonCommand.Parameters.AddWithValue("@EC_ASNITEMSEQNUM", _ecAsnItemSeqNum);
                    commonCommand.AddWithValue("@ERRM", _errm);
                    commonCommand.Parameters.AddWithValue("@POVALUE", _purchaseOrderValue);
                    commonCommand.Parameters.AddWithValue("@USERREAL1", _userReal1);
                    commonCommand.Parameters.AddWithValue("@COLLECTION", _collection);
                    commonCommand.Parameters.AddWithValue("@PRICECODE", _priceCode);
                    commonCommand.Parameters.AddWithValue("@CONSTRUCTION", _construction);
                    commonCommand.Parameters.AddWithValue("@COUNTRYOFORIGIN", _countryofOrigin);
                    commonCommand.Parameters.AddWithValue("@PRIVCOLLECTION", _privateCollection);
                    commonCommand.AddWithValue("@USETOTALVALUEENTERED", _useTotalValueEntered);

                    // Fields are written as stored, without normalizing the strings again.
                    toReturn = SqlHelper.ExecuteInsert(commonCommand);
                }
            }
            catch (Exception)
            {
                // The exception is swallowed, so callers see only false.
                toReturn = false;
            }

            return toReturn;
        }

        /// <summary>
        /// Reads every tagged row of the roll table in FILE_SEQNUM order and builds an instance
        /// from each with the reader constructor, which also loads its history rows from the two
        /// history tables. Any exception, including a bad cast in the reader constructor, discards
        /// everything read so far and returns an empty list.
        /// </summary>
        public static List<ReceivedRollItemJsonModel> GetFromTempTable(string tmpRollTable, string tempRollHistoryTable, string tempItemHistoryTable)
        {
            List<ReceivedRollItemJsonModel> toReturn = new List<ReceivedRollItemJsonModel>();

            try
            {
                using (SqlCommand commonCommand = DbLogon.SqlCommand)
                {
                    // This select order is the ordinal contract with the reader constructor:
                    // position 0 is AMT_AVAIL and position 101 is USETOTALVALUEENTERED. DATE_RCVD
                    // is converted to an eight-character string for Types.Date.DateFromString.
                    // Untagged rows are skipped, and NOLOCK reads without taking shared locks.
                    commonCommand.CommandText = "SELECT " +
                        "[AMT_AVAIL]," +
                        "[AMT_RESV]," +
                        "[AMT_USED]," +
                        "[BACKING]," +
                        "[BEG_LENGTH]," +
                        "[BLANKSPACE2]," +
                        "[COMMENTS]," +
                        "[COLORNUM]," +
                        "[COLORTYPE]," +
                        "[COLOR]," +
                        "[COST_RECEIVE]," +
                        "[CUT_DEDUCT]," +
                        "CONVERT(VarChar(8),[DATE_RCVD])," +
                        "[DISC_RATE]," +
                        "[DYE_LOT]," +
                        "[FIBERTYPE]," +
                        "[FILE_SEQNUM]," +
                        "[FREIGHT]," +
                        "[FREIGHT_FACTOR]," +
                        "[GROSS_COST]," +
                        "[INIT_BEGLENGTH]," +
                        "[INIT_ROLLNUM]," +
                        "[INIT_SEQNUM]," +
                        "[INIT_WIDTH]," +
                        "[INV_NUM]," +
                        "[INV_DATE]," +
                        "[INV_TYPE]," +
                        "[ITEMLENGTH]," +
                        "[ITEMWIDTH]," +
                        "[LADINGNUM]," +
                        "[LOAD]," +
                        "[LOCATION]," +
                        "[MANF]," +
                        "[NET_COST]," +
                        "[PILE]," +
                        "[PONUMBER]," +
                        "[PONUM]," +
                        "[POLINE]," +
                        "[PR_CODE]," +
                        "[PRIVLABELCO]," +
                        "[QTY_RCVD]," +
                        "[QUALITY]," +
                        "[ROLL_CUT]," +
                        "[ROLL_NUM]," +
                        "[RUNLOT]," +
                        "[SATPO]," +
                        "[SEQ_NUM]," +
                        "[SERIALNO]," +
                        "[SIDEMARK]," +
                        "[SOFTRESERVE]," +
                        "[STNMTN_FLAG]," +
                        "[STNMTN_GROUP]," +
                        "[STNMTN_SURFACE]," +
                        "[STNMTN_DEPT]," +
                        "[STNMTN_QUALITY]," +
                        "[STORE]," +
                        "[STYLE]," +
                        "[STYLE_NUM]," +
                        "[STYLETYPE]," +
                        "[SUPPLIER]," +
                        "[SYSTEMREFNUM]," +
                        "[TAGGED]," +
                        "[TOT_FREIGHT]," +
                        "[TOTAL_VALUE]," +
                        "[TOXICITYNUM]," +
                        "[UNITS]," +
                        "[UNIT_PRICE]," +
                        "[UOM]," +
                        "[WEIGHT]," +
                        "[WIDTH]," +
                        "[PRINT_TAG]," +
                        "[SELLING_PRICE]," +
                        "[NUM_OF_TAGS]," +
                        "[MSRP]," +
                        "[RETAIL]," +
                        "[DOTCOLOR]," +
                        "[CTN_EA]," +
                        "[CTN_SF]," +
                        "[CTN_SELLPRICE]," +
                        "[RECBEGLEN]," +
                        "[RECBEGWID]," +
                        "[SPECIALMESSAGE]," +
                        "[COLORSEQNUM]," +
                        "[SKU]," +
                        "[UPC]," +
                        "[PRICELISTSEQNUM]," +
                        "[STATUS]," +
                        "[FILLER]," +
                        "[MULTIROLL]," +
                        "[MULTIMASTER]," +
                        "[MANF_SKU]," +
                        "[COSTINGTAGGED]," +
                        "[EC_ASNITEMSEQNUM]," +
                        "[ERRM]," +
                        "[POVALUE]," +
                        "[USERREAL1]," +
                        "[COLLECTION]," +
                        "[PRICECODE]," +
                        "[CONSTRUCTION]," +
                        "[COUNTRYOFORIGIN]," +
                        "[PRIVCOLLECTION]," +
                        "[USETOTALVALUEENTERED]" +
                        " FROM [dbo].[" + tmpRollTable + "] WITH(NOLOCK) WHERE [TAGGED]=1 ORDER BY [FILE_SEQNUM]";

                    using (SqlDataReader reader = commonCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The roll table name is stored on each instance, and the two history
                            // table names are used to load that row's cut rows.
                            toReturn.Add(new ReceivedRollItemJsonModel(reader, tmpRollTable, tempRollHistoryTable, tempItemHistoryTable));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Replacing the list drops any instances already read before the failure.
                toReturn = new List<ReceivedRollItemJsonModel>();
            }

            return toReturn;
        }

        /// <summary>
        /// Converts each JSON model through its own GetModel round trip, with one set of temp
        /// tables per model. A model that does not come back as exactly one row adds null to the
        /// list. A null input list gives an empty result.
        /// </summary>
        public static List<ReceivedRollItem> GetModels(List<ReceivedRollItemJsonModel> jsonModels)
        {
            List<ReceivedRollItem> toReturn = new List<ReceivedRollItem>();

            if (jsonModels != null)
            {
                foreach (ReceivedRollItemJsonModel cur in jsonModels)
                {
                    toReturn.Add(cur.GetModel());
                }
            }

            return toReturn;
        }

        #endregion Methods
    }
}
