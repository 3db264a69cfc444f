/*
 * Presents one product as a single editable object built from a PriceList row, its ProdAdd,
 * PriceEc, RollAdd and ProdOnSale rows, and lists of costs, colors, cross references, tiered
 * costs, attachments, set memberships and a note. Construction loads those parts by the price list
 * sequence number, and TakeSnapshot copies the row values so HasChangedExisting can later tell
 * whether any stored column moved. Most properties read and write straight through to one row,
 * while a few apply inventory-type rules or write to two rows at once. Save first runs PreSave,
 * which stamps price history, fills blank names and reverts fields the current editing source may
 * not change; it then validates and writes the price list row before the dependent rows inside one
 * transaction. Static helpers read single columns, check whether a product already exists and
 * build new products from inventory rows with SQL.
 */
using Zenlavo.BusinessLogic.Products;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Composite;
using Zenlavo.Settings;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// Each public property forwards to one backing row object, so setting a property changes that
    /// row in memory only; nothing reaches the database until Save or Delete. The comment and
    /// attachment provider members forward to the price list row, so notes and attachments hang off
    /// the price list record.
    /// </summary>
    public class Product : AbstractCompositeModel, ICommentRecSeqnumProvider, IAttachmentParameterProvider
    {
        #region .  Private Static Fields  .
        /// <summary>
        /// Logger for exceptions caught in Save, Delete and the single-column lookups; those
        /// methods record the error and return a fallback value or an error result instead of
        /// throwing.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Product).FullName);
        #endregion

        #region .  Private Fields  .
        /// <summary>
        /// Main product row. Its sequence number is the product's identity: SeqNum,
        /// ExistsInDatabase and every dependent row's PriceListSeqNum come from it.
        /// </summary>
        private Zenlavo.Model.Common.PriceList _priceList = null;
        /// <summary>
        /// Additional product row with status, entry type, buy/stock/sell units, conversions and
        /// collection data. It is loaded for every inventory type, and Save writes it right after
        /// the price list row, giving it the new PriceListSeqNum.
        /// </summary>
        private Zenlavo.Model.Common.ProdAdd _prodAdd = null;
        /// <summary>
        /// E-commerce row holding sender ID and account number. It is loaded only for roll and item
        /// products; other types keep the blank row made by the private constructor.
        /// </summary>
        private Zenlavo.Model.Common.PriceEc _priceEc = null;
        /// <summary>
        /// Roll attributes row (sizes, backing, cut settings). Like the other roll/item-only parts
        /// it stays blank for other inventory types, and Save skips it for service products.
        /// </summary>
        private Zenlavo.Model.Common.RollAdd _rollAdd = null;
        /// <summary>
        /// Sale date row. Save stamps its InsertDate with the current time on every save of a
        /// non-service product.
        /// </summary>
        private Zenlavo.Model.Common.ProdOnSale _prodOnSale = null;
        /// <summary>
        /// Cost records. Save marks the active cost in this list, saves each entry under the
        /// product's sequence number and then replaces the list with a fresh load from the
        /// database.
        /// </summary>
        private List<Zenlavo.Model.Common.ProdCost> _prodCost = null;
        /// <summary>
        /// Product colors. Holds every color of the product or only one, depending on the
        /// SingleColor constructor argument; Save saves or deletes each entry according to its
        /// FlagForDelete.
        /// </summary>
        private List<Color> _colors = null;
        /// <summary>
        /// Sample cross references; Save saves or deletes each by its FlagForDelete, and Delete
        /// removes every entry.
        /// </summary>
        private List<Zenlavo.Model.Common.SampleXRef> _sampleXRefs = null;
        /// <summary>
        /// Backing cross references, handled by Save and Delete the same way as the sample cross
        /// references.
        /// </summary>
        private List<Zenlavo.Model.Common.BackXRef> _backXRefs = null;
        /// <summary>
        /// Tiered cost rows. Each carries a TieredCostTypeFlag; Save writes only the entries whose
        /// type matches EditByEntryType, and PreSave refreshes or drops the others.
        /// </summary>
        private List<Zenlavo.Model.Common.TieredCost> _tieredCosts = null;
        /// <summary>
        /// Not-to-exceed entries share the TieredCost type but come from a separate query; Save
        /// inserts only new ones, and only during a gateway edit.
        /// </summary>
        private List<Zenlavo.Model.Common.TieredCost> _notToExceeds = null;
        /// <summary>
        /// Attachments of the product, listed through this object as an
        /// IAttachmentParameterProvider when the constructor is asked to load them.
        /// </summary>
        private List<Zenlavo.Model.Common.Attachments.Attachment> _attachments = null;
        /// <summary>
        /// Sequence numbers of the product sets this product belongs to. Save diffs this list
        /// against the stored membership and adds or removes the differences.
        /// </summary>
        private List<int> _productSets = null;
        /// <summary>
        /// Service note buffer. It stays null unless the constructor was asked to load comments,
        /// and Save writes it only when it is not null.
        /// </summary>
        private Zenlavo.Model.Common.CommentsBuffer _note = null;

        /// <summary>
        /// Snapshot fields. The constructors copy them from the component rows, and
        /// HasChangedExisting compares them with the rows' current values.
        /// </summary>
        private string _supplier;
        private string _supplier_Style;
        private string _private_Style;
        private int _fiberManf;
        private double _roll_Price;
        private double _cut_Price;
        private double _contract_Labor;
        private double _retail_Labor;
        private string _pr_Code;
        private int _styleType;
        private int _sampleType;
        private int _fiberType;
        private int _adhesiveType;
        private int _seamSealer;
        private double _load;
        private double _freeNumeric;
        private string _freeText_;
        private int _quality;
        private int _warranty;
        private double _freight_Factor;
        private string _round;
        private string _formula1;
        private string _formula2;
        private string _formula3;
        private string _formula4;
        private string _formula5;
        private string _formula6;
        private double _price1;
        private double _price2;
        private double _price3;
        private double _price4;
        private double _price5;
        private double _price6;
        private double _commission1;
        private double _commission2;
        private double _commission3;
        private double _commission4;
        private double _commission5;
        private double _commission6;
        private double _padCost;
        private double _specialRoll;
        private double _specialCut;
        private double _purRebate;
        private double _advRebate;
        private string _yarnType;
        private string _styleNum;
        private string _manufacturer;
        private string _privLabelCo;
        private string _units;
        private Zenlavo.Model.Types.Date _transDate;
        private string _serialNo;
        private string _privStyleNum;
        private string _prodType;
        private string _itemLength;
        private string _itemWidth;
        private bool _bAProd;
        private int _prodSpec1;
        private int _prodSpec2;
        private int _prodSpec3;
        private byte _roundDollarsLow;
        private string _freeSpace;
        private string _fHANumber;
        private double _mSRP;
        private bool _equipmentRental;
        private bool _nonCommission;
        private double _actLength;
        private double _actWidth;
        private string _actLengthUnits;
        private string _actWidthUnits;
        private bool _mP2;
        private double _price7;
        private double _price8;
        private double _price9;
        private double _price10;
        private double _price11;
        private double _price12;
        private string _formula7;
        private string _formula8;
        private string _formula9;
        private string _formula10;
        private string _formula11;
        private string _formula12;
        private double _commission7;
        private double _commission8;
        private double _commission9;
        private double _commission10;
        private double _commission11;
        private double _commission12;
        private bool _roundCent;
        private bool _roundDollar;
        private byte _roundDollarsHigh;
        private double _roundCentsHigh;
        private double _roundCentsLow;
        private short _roundToDollarReg;
        private short _roundToCentReg;
        private int _store_Code;
        private double _comm7;
        private double _comm8;
        private double _comm9;
        private double _comm10;
        private double _comm11;
        private double _comm12;
        private string _eCDownLoadFileName;
        private string _eCProductID;
        private string _sRPFormula;
        private double _patternLength;
        private double _patternWidth;
        private PatternDropFlag _patternDropFlag;
        private BerberTypeFlag _berberTypeFlag;
        private int _oldSeqNum;
        private string _ecSizeID;
        private int _xWarranty;
        private int _xRank;
        private string _xRanking;
        private DateTime? _lastPriceChangeSRP;
        private DateTime? _lastPriceChangePrice1;
        private DateTime? _lastPriceChangePrice2;
        private DateTime? _lastPriceChangePrice3;
        private DateTime? _lastPriceChangePrice4;
        private DateTime? _lastPriceChangePrice5;
        private DateTime? _lastPriceChangePrice6;
        private DateTime? _lastPriceChangePrice7;
        private DateTime? _lastPriceChangePrice8;
        private DateTime? _lastPriceChangePrice9;
        private DateTime? _lastPriceChangePrice10;
        private DateTime? _lastPriceChangePrice11;
        private DateTime? _lastPriceChangePrice12;
        private DateTime? _lastTagPrintedSRP;
        private DateTime? _lastTagPrintedPrice1;
        private DateTime? _lastTagPrintedPrice2;
        private DateTime? _lastTagPrintedPrice3;
        private DateTime? _lastTagPrintedPrice4;
        private DateTime? _lastTagPrintedPrice5;
        private DateTime? _lastTagPrintedPrice6;
        private DateTime? _lastTagPrintedPrice7;
        private DateTime? _lastTagPrintedPrice8;
        private DateTime? _lastTagPrintedPrice9;
        private DateTime? _lastTagPrintedPrice10;
        private DateTime? _lastTagPrintedPrice11;
        private DateTime? _lastTagPrintedPrice12;
        private string _ptGroup;
        private double _user1;
        private double _user2;
        private double _user3;
        private double _user4;
        private double _user5;
        private double _regRollPrice;
        private double _regCutPrice;
        private double _promoRollPrice;
        private double _promoCutPrice;
        private double _userReal1;
        private string _eCUniqueID;
        private string _eCPriComponent;
        private string _eCComposition;
        private string _eCType;
        private double _eCShipWeight;
        private string _eCShipWeightUOM;
        private Zenlavo.Model.Types.Date _regularStartDate;
        private Zenlavo.Model.Types.Date _promoStartDate;
        private Zenlavo.Model.Types.Date _promoEndDate;
        private double _lastCostUsed;
        private double _lastRollCostUsed;
        private Zenlavo.Model.Types.Date _lastCostDate;
        private Zenlavo.Model.Types.Date _lastPricingDate;
        private bool _gWPrivStyleName;
        private bool _gWPrivStyleNum;
        private double _oldRollCost;
        private double _oldCutCost;
        private double _oldPrice1;
        private double _oldPrice2;
        private double _oldPrice3;
        private double _oldPrice4;
        private double _oldPrice5;
        private double _oldPrice6;
        private double _oldPrice7;
        private double _oldPrice8;
        private double _oldPrice9;
        private double _oldPrice10;
        private double _oldPrice11;
        private double _oldPrice12;
        private double _oldPriceSRP;
        private string _priceCode;
        private string _construction;
        private int _countryofOrigin;
        private Zenlavo.Model.Types.Date _lastUpdateEC;
        private Zenlavo.Model.Types.Date _lastUpdateGW;
        private bool _pTLockPrice_1;
        private bool _pTLockPrice_2;
        private bool _pTLockPrice_3;
        private bool _pTLockPrice_4;
        private bool _pTLockPrice_5;
        private bool _pTLockPrice_6;
        private bool _pTLockPrice_7;
        private bool _pTLockPrice_8;
        private bool _pTLockPrice_9;
        private bool _pTLockPrice_10;
        private bool _pTLockPrice_11;
        private bool _pTLockPrice_12;
        private string _gWFusionBaseStyle;
        private bool _pTLockPrice_SRP;
        private double _netCalcPercent;
        private byte _measureProduct;
        private Zenlavo.Model.Flags.EstimatingUomFlag _estimatingUOMFlag;
        private double _wasteFactor;
        private int _tSeams;
        private Zenlavo.Model.Flags.WasteFactorTypeFlag _wasteFactorTypeFlag;
        private bool? _useTaxRule;
        private int _minPlank_Length;
        private Zenlavo.Model.Flags.WasteRotationFlag _wasteRotationFlag;
        private string _fOBPoint;
        private bool _status;
        private byte _entryType;
        private string _privSerialNo;
        private Zenlavo.Model.Types.Date _inputDate;
        private Zenlavo.Model.Types.Date _cancelDate;
        private bool _roundCents;
        private bool _roundDollars;
        private double _buyConversion;
        private double _sellConversion;
        private string _buyUnit;
        private string _stockUnit;
        private string _sellUnit;
        private int _category;
        private string _collection;
        private int _species;
        private double _shipWeight;
        private int _shipWeightUOM;
        private double _itemThickness;
        private bool _buySellOverride;
        private string _privCollection;
        private string _thicknessUOM;
        private string _senderID;
        private string _acctNum;
        private double _rollLength;
        private double _rollWidth;
        private int _backing;
        private double _pileHeight;
        private double _weight;
        private string _toxicityNum;
        private double _eCFaceWeight;
        private string _eCFaceWeightUOM;
        private double _cutGap;
        private double _seamWidth;
        private bool _cutSquare;
        private string _cutGapType;
        private int _cutIncrement;
        /// <summary>
        /// Source that is editing the product (manual, e-commerce or gateway). No row stores it;
        /// PreSave and Save use it to pick which fields to revert, which tiered costs to write and
        /// what each color is told. A newly constructed product starts as Manual.
        /// </summary>
        private Zenlavo.Model.Flags.EntryTypeFlag _editByEntryType = Zenlavo.Model.Flags.EntryTypeFlag.Manual;
        #endregion

        #region .  Private Constructors  .

        /// <summary>
        /// Builds an empty product with blank rows, empty lists and no note. Every construction
        /// runs it first, since the public constructor chains to it, so every property can be read
        /// before anything is loaded.
        /// </summary>
        private Product() : base()
        {
            this._priceList = new Model.Common.PriceList();
            this._prodAdd = new Model.Common.ProdAdd();
            this._priceEc = new Model.Common.PriceEc();
            this._rollAdd = new Model.Common.RollAdd();
            this._prodOnSale = new Model.Common.ProdOnSale();
            this._prodCost = new List<Model.Common.ProdCost>();
            this._colors = new List<Color>();
            this._sampleXRefs = new List<Model.Common.SampleXRef>();
            this._backXRefs = new List<Model.Common.BackXRef>();
            this._tieredCosts = new List<Model.Common.TieredCost>();
            this._notToExceeds = new List<Model.Common.TieredCost>();
            this._attachments = new List<Model.Common.Attachments.Attachment>();
            this._productSets = new List<int>();
            this._note = null;
            // The InventoryType setter rewrites ProdType from the current, still blank, Pr_Code,
            // which initialises ProdType on the new row.
            this.InventoryType = Zenlavo.Model.Flags.InventoryType.Unknown;
            // Every price-change and tag-printed date starts at the system's minimum date instead
            // of null, so a new product carries concrete values in these nullable columns.
            DateTime miniDate = Date.MinZenlavoDate.ToDateTime();
            this.PriceList.LastPriceChangeSRP = miniDate;
            this.PriceList.LastPriceChangePrice1 = miniDate;
            this.PriceList.LastPriceChangePrice2 = miniDate;
            this.PriceList.LastPriceChangePrice3 = miniDate;
            this.PriceList.LastPriceChangePrice4 = miniDate;
            this.PriceList.LastPriceChangePrice5 = miniDate;
            this.PriceList.LastPriceChangePrice6 = miniDate;
            this.PriceList.LastPriceChangePrice7 = miniDate;
            this.PriceList.LastPriceChangePrice8 = miniDate;
            this.PriceList.LastPriceChangePrice9 = miniDate;
            this.PriceList.LastPriceChangePrice10 = miniDate;
            this.PriceList.LastPriceChangePrice11 = miniDate;
            this.PriceList.LastPriceChangePrice12 = miniDate;
            this.PriceList.LastTagPrintedSRP = miniDate;
            this.PriceList.LastTagPrintedPrice1 = miniDate;
            this.PriceList.LastTagPrintedPrice2 = miniDate;
            this.PriceList.LastTagPrintedPrice3 = miniDate;
            this.PriceList.LastTagPrintedPrice4 = miniDate;
            this.PriceList.LastTagPrintedPrice5 = miniDate;
            this.PriceList.LastTagPrintedPrice6 = miniDate;
            this.PriceList.LastTagPrintedPrice7 = miniDate;
            this.PriceList.LastTagPrintedPrice8 = miniDate;
            this.PriceList.LastTagPrintedPrice9 = miniDate;
            this.PriceList.LastTagPrintedPrice10 = miniDate;
            this.PriceList.LastTagPrintedPrice11 = miniDate;
            this.PriceList.LastTagPrintedPrice12 = miniDate;
            this._editByEntryType = Zenlavo.Model.Flags.EntryTypeFlag.Manual;
            // Gives every snapshot field the blank rows' values; HasChangedExisting still reports
            // false for such a product, because its rows have no sequence numbers.
            this.TakeSnapshot();
        }

        /// <summary>
        /// Copies the current component row values into the snapshot fields.
        /// </summary>
        private void TakeSnapshot()
        {
            // Each snapshot field pairs with one comparison in HasChangedExisting, so a new column
            // needs a line here and a line there, or edits to it go unnoticed by PreSave's history
            // stamping.
            this._supplier = this._priceList.Supplier;
            this._supplier_Style = this._priceList.Supplier_Style;
            this._private_Style = this._priceList.Private_Style;
            this._fiberManf = this._priceList.FiberManf;
            this._roll_Price = this._priceList.Roll_Price;
            this._cut_Price = this._priceList.Cut_Price;
            this._contract_Labor = this._priceList.Contract_Labor;
            this._retail_Labor = this._priceList.Retail_Labor;
            this._pr_Code = this._priceList.Pr_Code;
            this._styleType = this._priceList.StyleType;
            this._sampleType = this._priceList.SampleType;
            this._fiberType = this._priceList.FiberType;
            this._adhesiveType = this._priceList.AdhesiveType;
            this._seamSealer = this._priceList.SeamSealer;
            this._load = this._priceList.Load;
            this._freeNumeric = this._priceList.FreeNumeric;
            this._freeText_ = this._priceList.FreeText_;
            this._quality = this._priceList.Quality;
            this._warranty = this._priceList.Warranty;
            this._freight_Factor = this._priceList.Freight_Factor;
            this._round = this._priceList.Round;
            this._formula1 = this._priceList.Formula1;
            this._formula2 = this._priceList.Formula2;
            this._formula3 = this._priceList.Formula3;
            this._formula4 = this._priceList.Formula4;
            this._formula5 = this._priceList.Formula5;
            this._formula6 = this._priceList.Formula6;
            this._price1 = this._priceList.Price1;
            this._price2 = this._priceList.Price2;
            this._price3 = this._priceList.Price3;
            this._price4 = this._priceList.Price4;
            this._price5 = this._priceList.Price5;
            this._price6 = this._priceList.Price6;
            this._commission1 = this._priceList.Commission1;
            this._commission2 = this._priceList.Commission2;
            this._commission3 = this._priceList.Commission3;
            this._commission4 = this._priceList.Commission4;
            this._commission5 = this._priceList.Commission5;
            this._commission6 = this._priceList.Commission6;
            this._padCost = this._priceList.PadCost;
            this._specialRoll = this._priceList.SpecialRoll;
            this._specialCut = this._priceList.SpecialCut;
            this._purRebate = this._priceList.PurRebate;
            this._advRebate = this._priceList.AdvRebate;
            this._yarnType = this._priceList.YarnType;
            this._styleNum = this._priceList.StyleNum;
            this._manufacturer = this._priceList.Manufacturer;
            this._privLabelCo = this._priceList.PrivLabelCo;
            this._units = this._priceList.Units;
            this._transDate = this._priceList.TransDate;
            this._serialNo = this._priceList.SerialNo;
            this._privStyleNum = this._priceList.PrivStyleNum;
            this._prodType = this._priceList.ProdType;
            this._itemLength = this._priceList.ItemLength;
            this._itemWidth = this._priceList.ItemWidth;
            this._bAProd = this._priceList.BAProd;
            this._prodSpec1 = this._priceList.ProdSpec1;
            this._prodSpec2 = this._priceList.ProdSpec2;
            this._prodSpec3 = this._priceList.ProdSpec3;
            this._roundDollarsLow = this._priceList.RoundDollarsLow;
            this._freeSpace = this._priceList.FreeSpace;
            this._fHANumber = this._priceList.FHANum;
            this._mSRP = this._priceList.MSRP;
            this._equipmentRental = this._priceList.EquipmentRental;
            this._nonCommission = this._priceList.NonCommission;
            this._actLength = this._priceList.ActLength;
            this._actWidth = this._priceList.ActWidth;
            this._actLengthUnits = this._priceList.ActLengthUnits;
            this._actWidthUnits = this._priceList.ActWidthUnits;
            this._mP2 = this._priceList.MP2;
            this._price7 = this._priceList.Price7;
            this._price8 = this._priceList.Price8;
            this._price9 = this._priceList.Price9;
            this._price10 = this._priceList.Price10;
            this._price11 = this._priceList.Price11;
            this._price12 = this._priceList.Price12;
            this._formula7 = this._priceList.Formula7;
            this._formula8 = this._priceList.Formula8;
            this._formula9 = this._priceList.Formula9;
            this._formula10 = this._priceList.Formula10;
            this._formula11 = this._priceList.Formula11;
            this._formula12 = this._priceList.Formula12;
            this._commission7 = this._priceList.Commission7;
            this._commission8 = this._priceList.Commission8;
            this._commission9 = this._priceList.Commission9;
            this._commission10 = this._priceList.Commission10;
            this._commission11 = this._priceList.Commission11;
            this._commission12 = this._priceList.Commission12;
            this._roundCent = this._priceList.RoundCent;
            this._roundDollar = this._priceList.RoundDollar;
            this._roundDollarsHigh = this._priceList.RoundDollarsHigh;
            this._roundCentsHigh = this._priceList.RoundCentsHigh;
            this._roundCentsLow = this._priceList.RoundCentsLow;
            this._roundToDollarReg = this._priceList.RoundToDollarReg;
            this._roundToCentReg = this._priceList.RoundToCentReg;
            this._store_Code = this._priceList.Store_Code;
            this._comm7 = this._priceList.Comm7;
            this._comm8 = this._priceList.Comm8;
            this._comm9 = this._priceList.Comm9;
            this._comm10 = this._priceList.Comm10;
            this._comm11 = this._priceList.Comm11;
            this._comm12 = this._priceList.Comm12;
            this._eCDownLoadFileName = this._priceList.ECDownLoadFileName;
            // The e-commerce product ID is snapshotted with trailing spaces trimmed, the same form
            // the ECProductID property returns.
            this._eCProductID = this._priceList.ECProductID.TrimEnd();
            this._sRPFormula = this._priceList.SRPFormula;
            this._patternLength = this._priceList.PatternLength;
            this._patternWidth = this._priceList.PatternWidth;
            this._patternDropFlag = this._priceList.PatternDropFlag;
            this._berberTypeFlag = this._priceList.BerberTypeFlag;
            this._oldSeqNum = this._priceList.OldSeqNum;
            this._ecSizeID = this._priceList.EcSizeID;
            this._xWarranty = this._priceList.XWarranty;
            this._xRank = this._priceList.XRank;
            this._xRanking = this._priceList.XRanking;
            this._lastPriceChangeSRP = this._priceList.LastPriceChangeSRP;
            this._lastPriceChangePrice1 = this._priceList.LastPriceChangePrice1;
            this._lastPriceChangePrice2 = this._priceList.LastPriceChangePrice2;
            this._lastPriceChangePrice3 = this._priceList.LastPriceChangePrice3;
            this._lastPriceChangePrice4 = this._priceList.LastPriceChangePrice4;
            this._lastPriceChangePrice5 = this._priceList.LastPriceChangePrice5;
            this._lastPriceChangePrice6 = this._priceList.LastPriceChangePrice6;
            this._lastPriceChangePrice7 = this._priceList.LastPriceChangePrice7;
            this._lastPriceChangePrice8 = this._priceList.LastPriceChangePrice8;
            this._lastPriceChangePrice9 = this._priceList.LastPriceChangePrice9;
            this._lastPriceChangePrice10 = this._priceList.LastPriceChangePrice10;
            this._lastPriceChangePrice11 = this._priceList.LastPriceChangePrice11;
            this._lastPriceChangePrice12 = this._priceList.LastPriceChangePrice12;
            this._lastTagPrintedSRP = this._priceList.LastTagPrintedSRP;
            this._lastTagPrintedPrice1 = this._priceList.LastTagPrintedPrice1;
            this._lastTagPrintedPrice2 = this._priceList.LastTagPrintedPrice2;
            this._lastTagPrintedPrice3 = this._priceList.LastTagPrintedPrice3;
            this._lastTagPrintedPrice4 = this._priceList.LastTagPrintedPrice4;
            this._lastTagPrintedPrice5 = this._priceList.LastTagPrintedPrice5;
            this._lastTagPrintedPrice6 = this._priceList.LastTagPrintedPrice6;
            this._lastTagPrintedPrice7 = this._priceList.LastTagPrintedPrice7;
            this._lastTagPrintedPrice8 = this._priceList.LastTagPrintedPrice8;
            this._lastTagPrintedPrice9 = this._priceList.LastTagPrintedPrice9;
            this._lastTagPrintedPrice10 = this._priceList.LastTagPrintedPrice10;
            this._lastTagPrintedPrice11 = this._priceList.LastTagPrintedPrice11;
            this._lastTagPrintedPrice12 = this._priceList.LastTagPrintedPrice12;
            this._ptGroup = this._priceList.PtGroup;
            this._user1 = this._priceList.User1;
            this._user2 = this._priceList.User2;
            this._user3 = this._priceList.User3;
            this._user4 = this._priceList.User4;
            this._user5 = this._priceList.User5;
            this._regRollPrice = this._priceList.RegRollPrice;
            this._regCutPrice = this._priceList.RegCutPrice;
            this._promoRollPrice = this._priceList.PromoRollPrice;
            this._promoCutPrice = this._priceList.PromoCutPrice;
            this._userReal1 = this._priceList.UserReal1;
            this._eCUniqueID = this._priceList.ECUniqueID;
            this._eCPriComponent = this._priceList.ECPriComponent;
            this._eCComposition = this._priceList.ECComposition;
            this._eCType = this._priceList.ECType;
            this._eCShipWeight = this._priceList.ECShipWeight;
            this._eCShipWeightUOM = this._priceList.ECShipWeightUOM;
            this._regularStartDate = this._priceList.RegularStartDate;
            this._promoStartDate = this._priceList.PromoStartDate;
            this._promoEndDate = this._priceList.PromoEndDate;
            this._lastCostUsed = this._priceList.LastCostUsed;
            this._lastRollCostUsed = this._priceList.LastRollCostUsed;
            this._lastCostDate = this._priceList.LastCostDate;
            this._lastPricingDate = this._priceList.LastPricingDate;
            this._gWPrivStyleName = this._priceList.GWPrivStyleName;
            this._gWPrivStyleNum = this._priceList.GWPrivStyleNum;
            this._oldRollCost = this._priceList.OldRollCost;
            this._oldCutCost = this._priceList.OldCutCost;
            this._oldPrice1 = this._priceList.OldPrice1;
            this._oldPrice2 = this._priceList.OldPrice2;
            this._oldPrice3 = this._priceList.OldPrice3;
            this._oldPrice4 = this._priceList.OldPrice4;
            this._oldPrice5 = this._priceList.OldPrice5;
            this._oldPrice6 = this._priceList.OldPrice6;
            this._oldPrice7 = this._priceList.OldPrice7;
            this._oldPrice8 = this._priceList.OldPrice8;
            this._oldPrice9 = this._priceList.OldPrice9;
            this._oldPrice10 = this._priceList.OldPrice10;
            this._oldPrice11 = this._priceList.OldPrice11;
            this._oldPrice12 = this._priceList.OldPrice12;
            this._oldPriceSRP = this._priceList.OldPriceSRP;
            this._priceCode = this._priceList.PriceCode;
            this._construction = this._priceList.Construction;
            this._countryofOrigin = this._priceList.CountryofOrigin;
            this._lastUpdateEC = this._priceList.LastUpdateEC;
            this._lastUpdateGW = this._priceList.LastUpdateGW;
            this._pTLockPrice_1 = this._priceList.PTLockPrice_1;
            this._pTLockPrice_2 = this._priceList.PTLockPrice_2;
            this._pTLockPrice_3 = this._priceList.PTLockPrice_3;
            this._pTLockPrice_4 = this._priceList.PTLockPrice_4;
            this._pTLockPrice_5 = this._priceList.PTLockPrice_5;
            this._pTLockPrice_6 = this._priceList.PTLockPrice_6;
            this._pTLockPrice_7 = this._priceList.PTLockPrice_7;
            this._pTLockPrice_8 = this._priceList.PTLockPrice_8;
            this._pTLockPrice_9 = this._priceList.PTLockPrice_9;
            this._pTLockPrice_10 = this._priceList.PTLockPrice_10;
            this._pTLockPrice_11 = this._priceList.PTLockPrice_11;
            this._pTLockPrice_12 = this._priceList.PTLockPrice_12;
            this._gWFusionBaseStyle = this._priceList.GWFusionBaseStyle;
            this._pTLockPrice_SRP = this._priceList.PTLockPrice_SRP;
            this._netCalcPercent = this._priceList.NetCalcPercent;
            this._measureProduct = this._priceList.MeasureProduct;
            this._estimatingUOMFlag = this._priceList.EstimatingUomFlag;
            this._wasteFactor = this._priceList.WasteFactor;
            this._tSeams = this._priceList.TSeams;
            this._wasteFactorTypeFlag = this._priceList.WasteFactorTypeFlag;
            this._useTaxRule = this._priceList.UseTaxRule;
            this._minPlank_Length = this._priceList.MinPlank_Length;
            this._wasteRotationFlag = this._priceList.WasteRotationFlag;

            // ProdAdd values follow; HasChangedExisting compares them only when the ProdAdd row
            // has a sequence number.
            this._fOBPoint = this._prodAdd.FOBPoint;
            this._status = this._prodAdd.Status;
            this._entryType = this._prodAdd.EntryType;
            this._privSerialNo = this._prodAdd.PrivSerialNo;
            this._inputDate = this._prodAdd.InputDate;
            this._cancelDate = this._prodAdd.CancelDate;
            this._roundCents = this._prodAdd.RoundCents;
            this._roundDollars = this._prodAdd.RoundDollars;
            this._buyConversion = this._prodAdd.BuyConversion;
            this._sellConversion = this._prodAdd.SellConversion;
            this._buyUnit = this._prodAdd.BuyUnit;
            this._stockUnit = this._prodAdd.StockUnit;
            this._sellUnit = this._prodAdd.SellUnit;
            this._category = this._prodAdd.Category;
            this._collection = this._prodAdd.Collection;
            this._species = this._prodAdd.Species;
            this._shipWeight = this._prodAdd.ShipWeight;
            this._shipWeightUOM = this._prodAdd.ShipWeightUOM;
            this._itemThickness = this._prodAdd.ItemThickness;
            this._buySellOverride = this._prodAdd.BuySellOverride;
            this._privCollection = this._prodAdd.PrivCollection;
            this._thicknessUOM = this._prodAdd.ThicknessUOM;
            // Sender ID and account number are trimmed at the end, as their properties do on both
            // read and write.
            this._senderID = this._priceEc.SenderID.TrimEnd();
            this._acctNum = this._priceEc.AcctNum.TrimEnd();
            // RollAdd values; for products that are neither roll nor item these come from the
            // blank row.
            this._rollLength = this._rollAdd.RollLength;
            this._rollWidth = this._rollAdd.RollWidth;
            this._backing = this._rollAdd.Backing;
            this._pileHeight = this._rollAdd.PileHeight;
            this._weight = this._rollAdd.Weight;
            this._toxicityNum = this._rollAdd.ToxicityNum;
            this._eCFaceWeight = this._rollAdd.ECFaceWeight;
            this._eCFaceWeightUOM = this._rollAdd.ECFaceWeightUOM;
            this._cutGap = this._rollAdd.CutGap;
            this._seamWidth = this._rollAdd.SeamWidth;
            this._cutSquare = this._rollAdd.CutSquare;
            this._cutGapType = this._rollAdd.CutGapType;
            this._cutIncrement = this._rollAdd.CutIncrement;
        }
        #endregion.  Private Constructors  .

        #region .  Public Constructors  .
        /// <summary>
        /// Wraps a loaded price list row and reads the other parts from the database by its
        /// sequence number. The load flags let list screens skip costs, comments or attachments;
        /// SingleColor 0 loads every color, any other value loads only that color. A null row
        /// leaves the blank parts from the private constructor in place.
        /// </summary>
        public Product(Zenlavo.Model.Common.PriceList priceList,
            bool loadProdCost = true,
            bool loadComments = true,
            bool loadAttachments = true,
            int SingleColor = 0) : this()
        {
            if (priceList != null)
            {
                // The blank row from the private constructor is replaced, so the minimum dates set
                // there do not apply to a loaded product.
                this._priceList = priceList;
                // ProdAdd is read for every inventory type, while RollAdd, PriceEc, ProdOnSale,
                // colors, cross references and sets below are read only for roll and item
                // products.
                this._prodAdd = Zenlavo.Model.Common.ProdAdd.GetForPriceListSeqNum(this.PriceList.SeqNum);
                if (loadProdCost)
                {
                    // Costs are read before the inventory-type check, so service and other types
                    // carry their cost list too when loadProdCost is set.
                    this._prodCost = Zenlavo.Model.Common.ProdCost.GetForPriceListSeqNum(this.PriceList.SeqNum, false);
                }
                if (loadAttachments)
                {
                    // Attachment.List receives this object and reads its attachment parameters and
                    // picture group, all of which forward to the price list row.
                    this._attachments = Attachment.List(this);
                }
                if (loadComments)
                {
                    // The note buffer is tied to this object, whose CommentRecordSeqNum comes from
                    // the price list row.
                    this._note = new Zenlavo.Model.Common.CommentsBuffer(Zenlavo.Model.Flags.CommentType.ProductServiceNote, this);
                }
                // InventoryType is derived from the loaded row's Pr_Code, so the product code
                // decides which extra parts are read.
                if (this.InventoryType == InventoryType.Roll || this.InventoryType == InventoryType.Item)
                {
                    this._rollAdd = Zenlavo.Model.Common.RollAdd.GetForPriceListSeqNum(this.PriceList.SeqNum);
                    this._priceEc = Zenlavo.Model.Common.PriceEc.GetForPriceListSeqNum(this.PriceList.SeqNum);
                    this._prodOnSale = Zenlavo.Model.Common.ProdOnSale.GetForPriceListSeqNum(this.PriceList.SeqNum);
                    // With a single color requested the list holds just what Color.Get returns for
                    // that sequence number.
                    if (SingleColor == 0)
                    {
                        this._colors = Color.GetColors(this.PriceList.SeqNum);
                    }
                    else
                    {
                        this._colors.Add(Color.Get(SingleColor));
                    }
                    this._sampleXRefs = Zenlavo.Model.Common.SampleXRef.List(this.PriceList.SeqNum);
                    this._backXRefs = Zenlavo.Model.Common.BackXRef.List(this.PriceList.SeqNum);
                    // Tiered and not-to-exceed costs follow the same loadProdCost flag as the cost
                    // list; when it is false both lists stay empty.
                    if (loadProdCost)
                    {
                        this._tieredCosts = Zenlavo.Model.Common.TieredCost.GetTieredCostForProduct(this.PriceList.SeqNum);
                        this._notToExceeds = Zenlavo.Model.Common.TieredCost.GetNotToExceedForProduct(this.PriceList.SeqNum);
                    }
                    // Set memberships are read as set sequence numbers; Save later compares this
                    // list with the database.
                    this._productSets = Zenlavo.Model.Common.ProductGroupXREF.GetSetSeqNums(this.PriceList.SeqNum);
                }
                // The snapshot is retaken after all parts are loaded, so HasChangedExisting
                // compares against the values just read.
                this.TakeSnapshot();
            }
            else
            {
                Product.Get(0);
            }
        }
        #endregion

        #region .  Public Properties  .
        /// <summary>
        /// This member and the attachment members below satisfy the two provider interfaces by
        /// forwarding to the price list row.
        /// </summary>
        public int CommentRecordSeqNum { get { return this._priceList.CommentRecordSeqNum; } }
        public Zenlavo.Model.Common.Attachments.PictureGroups AttachmentPictureGroup { get { return this._priceList.AttachmentPictureGroup; } }
        public bool HasValidParams { get { return this._priceList.HasValidParams; } }
        public string AttachmentParam1 { get { return this._priceList.AttachmentParam1; } }
        public string AttachmentParam2 { get { return this._priceList.AttachmentParam2; } }
        public string AttachmentParam3 { get { return this._priceList.AttachmentParam3; } }
        public List<Zenlavo.Model.Common.SampleXRef> SampleXRefs { get => _sampleXRefs; set => _sampleXRefs = value; }
        public List<Zenlavo.Model.Common.BackXRef> BackXRefs { get => _backXRefs; set => _backXRefs = value; }
        public List<Zenlavo.Model.Common.ProdCost> ProdCosts { get => _prodCost; set => _prodCost = value; }
        public List<Color> Colors { get => _colors; set => _colors = value; }
        public List<Zenlavo.Model.Common.TieredCost> TieredCosts { get => _tieredCosts; set => _tieredCosts = value; }
        public List<Zenlavo.Model.Common.TieredCost> NotToExceeds { get => _notToExceeds; set => _notToExceeds = value; }
        /// <summary>
        /// Attachments and Note can be replaced only from inside this assembly.
        /// </summary>
        public List<Zenlavo.Model.Common.Attachments.Attachment> Attachments
        {
            get => _attachments;
            internal set => _attachments = value;
        }
        public Zenlavo.Model.Common.CommentsBuffer Note
        {
            get => _note;
            internal set => _note = value;
        }
        public List<int> ProductSets { get => _productSets; set => _productSets = value; }
        /// <summary>
        /// Raw rows are exposed only internally; outside code goes through the forwarding
        /// properties below.
        /// </summary>
        internal Zenlavo.Model.Common.PriceList PriceList { get { return this._priceList; } }
        internal Zenlavo.Model.Common.ProdAdd ProdAdd { get { return this._prodAdd; } }
        internal Zenlavo.Model.Common.PriceEc PriceEc { get { return this._priceEc; } }
        internal Zenlavo.Model.Common.RollAdd RollAdd { get { return this._rollAdd; } }
        internal Zenlavo.Model.Common.ProdOnSale ProdOnSale { get { return this._prodOnSale; } }

        /// <summary>
        /// The product's identity is the price list row's sequence number; the internal setter lets
        /// Duplicate clear it.
        /// </summary>
        public int SeqNum
        {
            get { return this._priceList.SeqNum; }
            internal set { this._priceList.SeqNum = value; }
        }

        public string Supplier
        {
            get { return this._priceList.Supplier; }
            set { this._priceList.Supplier = value; }
        }

        public string Supplier_Style
        {
            get { return this._priceList.Supplier_Style; }
            set { this._priceList.Supplier_Style = value; }
        }

        public string Private_Style
        {
            get { return this._priceList.Private_Style; }
            set { this._priceList.Private_Style = value; }
        }

        public int FiberManf
        {
            get { return this._priceList.FiberManf; }
            set { this._priceList.FiberManf = value; }
        }

        /// <summary>
        /// Roll price can be set only on roll products; on other types the assignment changes
        /// nothing, and UnitPrice is the setter that writes the same column.
        /// </summary>
        public double Roll_Price
        {
            get { return this._priceList.Roll_Price; }
            set { if (this.InventoryType == InventoryType.Roll) { this._priceList.Roll_Price = value; } }
        }

        /// <summary>
        /// For roll products the cut price is its own column; for every other type the getter
        /// returns the roll price, so an item reads the same value through Cut_Price and UnitPrice.
        /// </summary>
        public double Cut_Price
        {
            get { return this.InventoryType == InventoryType.Roll ? this._priceList.Cut_Price : this.Roll_Price; }
            set { this._priceList.Cut_Price = value; }
        }

        /// <summary>
        /// Unit price shares the Roll_Price column. Its setter works only on non-roll products and
        /// copies the value into Cut_Price as well; e.g. an item set to 12.50 ends with Roll_Price
        /// 12.50 and Cut_Price 12.50.
        /// </summary>
        public double UnitPrice
        {
            get { return this._priceList.Roll_Price; }
            set { if (this.InventoryType != InventoryType.Roll) { this._priceList.Roll_Price = value; this.Cut_Price = this._priceList.Roll_Price; } }
        }

        public double Contract_Labor
        {
            get { return this._priceList.Contract_Labor; }
            set { this._priceList.Contract_Labor = value; }
        }

        public double Retail_Labor
        {
            get { return this._priceList.Retail_Labor; }
            set { this._priceList.Retail_Labor = value; }
        }

        /// <summary>
        /// Changing the product code changes the inventory type, since InventoryType is derived
        /// from Pr_Code, and rewrites ProdType to the matching type string.
        /// </summary>
        public string Pr_Code
        {
            get { return this._priceList.Pr_Code; }
            set { this._priceList.Pr_Code = value; this.InventoryType = Zenlavo.Model.Common.ProdCode.InvType(this._priceList.Pr_Code); this._priceList.ProdType = InventoryTypeHelper.ToInvTypeString(this.InventoryType); }
        }

        /// <summary>
        /// Caption looked up for the current product code on every read.
        /// </summary>
        public string ProductCodeCaption { get { return Zenlavo.Model.Common.ProdCode.GetProductCodeCaption(this.Pr_Code); } }

        /// <summary>
        /// No field holds the inventory type; each read maps the current Pr_Code through
        /// ProdCode.InvType. The internal setter rewrites ProdType from the current Pr_Code.
        /// </summary>
        public Zenlavo.Model.Flags.InventoryType InventoryType
        {
            get { return Zenlavo.Model.Common.ProdCode.InvType(this.Pr_Code); }
            internal set { this._priceList.ProdType = InventoryTypeHelper.ToInvTypeString(Zenlavo.Model.Common.ProdCode.InvType(this.Pr_Code)); }
        }

        public int StyleType
        {
            get { return this._priceList.StyleType; }
            set { this._priceList.StyleType = value; }
        }

        public int SampleType
        {
            get { return this._priceList.SampleType; }
            set { this._priceList.SampleType = value; }
        }

        public int FiberType
        {
            get { return this._priceList.FiberType; }
            set { this._priceList.FiberType = value; }
        }

        public int AdhesiveType
        {
            get { return this._priceList.AdhesiveType; }
            set { this._priceList.AdhesiveType = value; }
        }

        public int SeamSealer
        {
            get { return this._priceList.SeamSealer; }
            set { this._priceList.SeamSealer = value; }
        }

        public double Load
        {
            get { return this._priceList.Load; }
            set { this._priceList.Load = value; }
        }

        /// <summary>
        /// LoadPercent and UserLabel are friendly names for the FreeNumeric and FreeText_ columns.
        /// </summary>
        public double LoadPercent
        {
            get { return this._priceList.FreeNumeric; }
            set { this._priceList.FreeNumeric = value; }
        }

        public string UserLabel
        {
            get { return this._priceList.FreeText_; }
            set { this._priceList.FreeText_ = value; }
        }

        /// <summary>
        /// Writes go to both the price list and roll rows, so the two copies match after any set;
        /// reads use the price list row.
        /// </summary>
        public int Quality
        {
            get { return this._priceList.Quality; }
            set { this._priceList.Quality = value; this._rollAdd.Quality = value; }
        }

        /// <summary>
        /// Warranty is written to both rows the same way as Quality.
        /// </summary>
        public int Warranty
        {
            get { return this._priceList.Warranty; }
            set { this._priceList.Warranty = value; this._rollAdd.Warranty = value; }
        }

        public double Freight_Factor
        {
            get { return this._priceList.Freight_Factor; }
            set { this._priceList.Freight_Factor = value; }
        }

        /// <summary>
        /// Rounding is exposed as a RoundingFlag, while the snapshot compares the row's raw Round
        /// string.
        /// </summary>
        public Zenlavo.Model.Flags.RoundingFlag Round
        {
            get { return this._priceList.RoundingFlag; }
            set { this._priceList.RoundingFlag = value; }
        }

        public string Formula1
        {
            get { return this._priceList.Formula1; }
            set { this._priceList.Formula1 = value; }
        }

        public string Formula2
        {
            get { return this._priceList.Formula2; }
            set { this._priceList.Formula2 = value; }
        }

        public string Formula3
        {
            get { return this._priceList.Formula3; }
            set { this._priceList.Formula3 = value; }
        }

        public string Formula4
        {
            get { return this._priceList.Formula4; }
            set { this._priceList.Formula4 = value; }
        }

        public string Formula5
        {
            get { return this._priceList.Formula5; }
            set { this._priceList.Formula5 = value; }
        }

        public string Formula6
        {
            get { return this._priceList.Formula6; }
            set { this._priceList.Formula6 = value; }
        }

        public double Price1
        {
            get { return this._priceList.Price1; }
            set { this._priceList.Price1 = value; }
        }

        public double Price2
        {
            get { return this._priceList.Price2; }
            set { this._priceList.Price2 = value; }
        }

        public double Price3
        {
            get { return this._priceList.Price3; }
            set { this._priceList.Price3 = value; }
        }

        public double Price4
        {
            get { return this._priceList.Price4; }
            set { this._priceList.Price4 = value; }
        }

        public double Price5
        {
            get { return this._priceList.Price5; }
            set { this._priceList.Price5 = value; }
        }

        public double Price6
        {
            get { return this._priceList.Price6; }
            set { this._priceList.Price6 = value; }
        }

        public double Commission1
        {
            get { return this._priceList.Commission1; }
            set { this._priceList.Commission1 = value; }
        }

        public double Commission2
        {
            get { return this._priceList.Commission2; }
            set { this._priceList.Commission2 = value; }
        }

        public double Commission3
        {
            get { return this._priceList.Commission3; }
            set { this._priceList.Commission3 = value; }
        }

        public double Commission4
        {
            get { return this._priceList.Commission4; }
            set { this._priceList.Commission4 = value; }
        }

        public double Commission5
        {
            get { return this._priceList.Commission5; }
            set { this._priceList.Commission5 = value; }
        }

        public double Commission6
        {
            get { return this._priceList.Commission6; }
            set { this._priceList.Commission6 = value; }
        }

        public double PadCost
        {
            get { return this._priceList.PadCost; }
            set { this._priceList.PadCost = value; }
        }

        public double SpecialRoll
        {
            get { return this._priceList.SpecialRoll; }
            set { this._priceList.SpecialRoll = value; }
        }

        public double SpecialCut
        {
            get { return this._priceList.SpecialCut; }
            set { this._priceList.SpecialCut = value; }
        }

        public double PurRebate
        {
            get { return this._priceList.PurRebate; }
            set { this._priceList.PurRebate = value; }
        }

        public double AdvRebate
        {
            get { return this._priceList.AdvRebate; }
            set { this._priceList.AdvRebate = value; }
        }

        public string YarnType
        {
            get { return this._priceList.YarnType; }
            set { this._priceList.YarnType = value; }
        }

        public string StyleNum
        {
            get { return this._priceList.StyleNum; }
            set { this._priceList.StyleNum = value; }
        }

        public string Manufacturer
        {
            get { return this._priceList.Manufacturer; }
            set { this._priceList.Manufacturer = value; }
        }

        /// <summary>
        /// PrivSupplier maps to the PrivLabelCo column.
        /// </summary>
        public string PrivSupplier
        {
            get { return this._priceList.PrivLabelCo; }
            set { this._priceList.PrivLabelCo = value; }
        }

        /// <summary>
        /// For roll products Units always reads and writes the system's roll-good unit setting,
        /// whatever value is assigned; other types store the given value.
        /// </summary>
        public string Units
        {
            get
            {
                return this.InventoryType == InventoryType.Roll ? Zenlavo.Database.DbLogon.SystemConfiguration.CommonSettings.RollGoodUnits.ToZenlavoString() : this._priceList.Units;
            }
            set
            {
                if (this.InventoryType == InventoryType.Roll)
                {
                    this._priceList.Units = Zenlavo.Database.DbLogon.SystemConfiguration.CommonSettings.RollGoodUnits.ToZenlavoString();
                }
                else
                {
                    this._priceList.Units = value;
                }
            }
        }

        /// <summary>
        /// Non-roll products show the caption of their stored unit; roll products show the caption
        /// of the system's roll-good unit.
        /// </summary>
        public string UnitOfMeasureCaption
        {
            get
            {
                return this.InventoryType != InventoryType.Roll ? Zenlavo.Model.Common.UnitOfMeasure.GetUnitOfMeasureCaption(this.Units) : Zenlavo.Database.DbLogon.SystemConfiguration.CommonSettings.RollGoodUnits.GetCaption();
            }
        }

        /// <summary>
        /// PreSave sets the transaction date to now whenever a stored product has changes.
        /// </summary>
        public Zenlavo.Model.Types.Date TransDate
        {
            get { return this._priceList.TransDate; }
            set { this._priceList.TransDate = value; }
        }

        public string SerialNo
        {
            get { return this._priceList.SerialNo; }
            set { this._priceList.SerialNo = value; }
        }

        /// <summary>
        /// The private style number is written to both the price list and ProdAdd rows; reads use
        /// the price list row.
        /// </summary>
        public string PrivStyleNum
        {
            get { return this._priceList.PrivStyleNum; }
            set { this._priceList.PrivStyleNum = value; this._prodAdd.PrivStyleNum = value; }
        }

        /// <summary>
        /// ProdType has no setter here; it changes through Pr_Code, and PreSave reverts it for
        /// stored products.
        /// </summary>
        public string ProdType
        {
            get { return this._priceList.ProdType; }
        }

        /// <summary>
        /// ItemLength and RollMinimum share the ItemLength column: ItemLength can be set only on
        /// non-roll products and RollMinimum only on roll products, so each type has one writable
        /// name for it.
        /// </summary>
        public string ItemLength
        {
            get { return this._priceList.ItemLength; }
            set { if (this.InventoryType != InventoryType.Roll) { this._priceList.ItemLength = value; } }
        }

        public string RollMinimum
        {
            get { return this._priceList.ItemLength; }
            set { if (this.InventoryType == InventoryType.Roll) { this._priceList.ItemLength = value; } }
        }

        public string ItemWidth
        {
            get { return this._priceList.ItemWidth; }
            set { this._priceList.ItemWidth = value; }
        }

        /// <summary>
        /// NHMS maps to the BAProd column.
        /// </summary>
        public bool NHMS
        {
            get { return this._priceList.BAProd; }
            set { this._priceList.BAProd = value; }
        }

        public int ProdSpec1
        {
            get { return this._priceList.ProdSpec1; }
            set { this._priceList.ProdSpec1 = value; }
        }

        public int ProdSpec2
        {
            get { return this._priceList.ProdSpec2; }
            set { this._priceList.ProdSpec2 = value; }
        }

        public int ProdSpec3
        {
            get { return this._priceList.ProdSpec3; }
            set { this._priceList.ProdSpec3 = value; }
        }

        public byte RoundDollarsLow
        {
            get { return this._priceList.RoundDollarsLow; }
            set { this._priceList.RoundDollarsLow = value; }
        }

        public string FHANumber
        {
            get { return this._priceList.FHANum; }
            set { this._priceList.FHANum = value; }
        }

        public double MSRP
        {
            get { return this._priceList.MSRP; }
            set { this._priceList.MSRP = value; }
        }

        public bool EquipmentRental
        {
            get { return this._priceList.EquipmentRental; }
            set { this._priceList.EquipmentRental = value; }
        }

        public bool NonCommission
        {
            get { return this._priceList.NonCommission; }
            set { this._priceList.NonCommission = value; }
        }

        public double ActLength
        {
            get { return this._priceList.ActLength; }
            set { this._priceList.ActLength = value; }
        }

        public double ActWidth
        {
            get { return this._priceList.ActWidth; }
            set { this._priceList.ActWidth = value; }
        }

        public string ActLengthUnits
        {
            get { return this._priceList.ActLengthUnits; }
            set { this._priceList.ActLengthUnits = value; }
        }

        public string ActWidthUnits
        {
            get { return this._priceList.ActWidthUnits; }
            set { this._priceList.ActWidthUnits = value; }
        }

        public double Price7
        {
            get { return this._priceList.Price7; }
            set { this._priceList.Price7 = value; }
        }

        public double Price8
        {
            get { return this._priceList.Price8; }
            set { this._priceList.Price8 = value; }
        }

        public double Price9
        {
            get { return this._priceList.Price9; }
            set { this._priceList.Price9 = value; }
        }

        public double Price10
        {
            get { return this._priceList.Price10; }
            set { this._priceList.Price10 = value; }
        }

        public double Price11
        {
            get { return this._priceList.Price11; }
            set { this._priceList.Price11 = value; }
        }

        public double Price12
        {
            get { return this._priceList.Price12; }
            set { this._priceList.Price12 = value; }
        }

        public string Formula7
        {
            get { return this._priceList.Formula7; }
            set { this._priceList.Formula7 = value; }
        }

        public string Formula8
        {
            get { return this._priceList.Formula8; }
            set { this._priceList.Formula8 = value; }
        }

        public string Formula9
        {
            get { return this._priceList.Formula9; }
            set { this._priceList.Formula9 = value; }
        }

        public string Formula10
        {
            get { return this._priceList.Formula10; }
            set { this._priceList.Formula10 = value; }
        }

        public string Formula11
        {
            get { return this._priceList.Formula11; }
            set { this._priceList.Formula11 = value; }
        }

        public string Formula12
        {
            get { return this._priceList.Formula12; }
            set { this._priceList.Formula12 = value; }
        }

        public double Commission7
        {
            get { return this._priceList.Commission7; }
            set { this._priceList.Commission7 = value; }
        }

        public double Commission8
        {
            get { return this._priceList.Commission8; }
            set { this._priceList.Commission8 = value; }
        }

        public double Commission9
        {
            get { return this._priceList.Commission9; }
            set { this._priceList.Commission9 = value; }
        }

        public double Commission10
        {
            get { return this._priceList.Commission10; }
            set { this._priceList.Commission10 = value; }
        }

        public double Commission11
        {
            get { return this._priceList.Commission11; }
            set { this._priceList.Commission11 = value; }
        }

        public double Commission12
        {
            get { return this._priceList.Commission12; }
            set { this._priceList.Commission12 = value; }
        }

        /// <summary>
        /// Kept in two forms: a byte on the price list row and its decimal string on ProdAdd, e.g.
        /// 5 is stored as "5".
        /// </summary>
        public byte RoundDollarsHigh
        {
            get { return this._priceList.RoundDollarsHigh; }
            set { this._priceList.RoundDollarsHigh = value; this._prodAdd.RoundDollarsHigh = this._priceList.RoundDollarsHigh.ToString(); }
        }

        /// <summary>
        /// RoundCentsHigh and RoundCentsLow are written to both the price list and ProdAdd rows;
        /// reads use the price list row.
        /// </summary>
        public double RoundCentsHigh
        {
            get { return this._priceList.RoundCentsHigh; }
            set { this._priceList.RoundCentsHigh = value; this._prodAdd.RoundCentsHigh = value; }
        }

        public double RoundCentsLow
        {
            get { return this._priceList.RoundCentsLow; }
            set { this._priceList.RoundCentsLow = value; this._prodAdd.RoundCentsLow = value; }
        }

        public Zenlavo.Model.Flags.RoundToFlag RoundToDollar
        {
            get { return this._priceList.RoundToDollar; }
            set { this._priceList.RoundToDollar = value; }
        }

        public Zenlavo.Model.Flags.RoundToFlag RoundToCent
        {
            get { return this._priceList.RoundToCent; }
            set { this._priceList.RoundToCent = value; }
        }

        /// <summary>
        /// StoreCode maps to Store_Code; CreateProduct copies it from the inventory row when
        /// store-specific pricing is on.
        /// </summary>
        public int StoreCode
        {
            get { return this._priceList.Store_Code; }
            set { this._priceList.Store_Code = value; }
        }

        public string ECDownLoadFileName
        {
            get { return this._priceList.ECDownLoadFileName; }
            set { this._priceList.ECDownLoadFileName = value; }
        }

        /// <summary>
        /// Trimmed of trailing spaces on both read and write. PreSave compares it with "" to tell
        /// products linked to an e-commerce ID from others.
        /// </summary>
        public string ECProductID
        {
            get { return this._priceList.ECProductID.TrimEnd(); }
            set { this._priceList.ECProductID = value.TrimEnd(); }
        }

        public string SRPFormula
        {
            get { return this._priceList.SRPFormula; }
            set { this._priceList.SRPFormula = value; }
        }

        public double PatternLength
        {
            get { return this._priceList.PatternLength; }
            set { this._priceList.PatternLength = value; }
        }

        public double PatternWidth
        {
            get { return this._priceList.PatternWidth; }
            set { this._priceList.PatternWidth = value; }
        }

        public PatternDropFlag PatternDropFlag
        {
            get { return this._priceList.PatternDropFlag; }
            set { this._priceList.PatternDropFlag = value; }
        }

        public BerberTypeFlag BerberTypeFlag
        {
            get { return this._priceList.BerberTypeFlag; }
            set { this._priceList.BerberTypeFlag = value; }
        }

        /// <summary>
        /// CreateProduct also uses this column as a temporary link from a new price list row to its
        /// source inventory row, and clears it afterwards.
        /// </summary>
        public int OldSeqNum
        {
            get { return this._priceList.OldSeqNum; }
            set { this._priceList.OldSeqNum = value; }
        }

        /// <summary>
        /// The size ID is trimmed of trailing spaces on both read and write, as ECProductID is.
        /// </summary>
        public string EcSizeID
        {
            get { return this._priceList.EcSizeID.TrimEnd(); }
            set { this._priceList.EcSizeID = value.TrimEnd(); }
        }

        public int XWarranty
        {
            get { return this._priceList.XWarranty; }
            set { this._priceList.XWarranty = value; }
        }

        public int XRank
        {
            get { return this._priceList.XRank; }
            set { this._priceList.XRank = value; }
        }

        public string XRanking
        {
            get { return this._priceList.XRanking; }
            set { this._priceList.XRanking = value; }
        }

        /// <summary>
        /// Price change dates are nullable; PreSave sets the matching one to now whenever a price
        /// differs from its stored value.
        /// </summary>
        public DateTime? LastPriceChangeSRP
        {
            get { return this._priceList.LastPriceChangeSRP; }
            set { this._priceList.LastPriceChangeSRP = value; }
        }

        public DateTime? LastPriceChangePrice1
        {
            get { return this._priceList.LastPriceChangePrice1; }
            set { this._priceList.LastPriceChangePrice1 = value; }
        }

        public DateTime? LastPriceChangePrice2
        {
            get { return this._priceList.LastPriceChangePrice2; }
            set { this._priceList.LastPriceChangePrice2 = value; }
        }

        public DateTime? LastPriceChangePrice3
        {
            get { return this._priceList.LastPriceChangePrice3; }
            set { this._priceList.LastPriceChangePrice3 = value; }
        }

        public DateTime? LastPriceChangePrice4
        {
            get { return this._priceList.LastPriceChangePrice4; }
            set { this._priceList.LastPriceChangePrice4 = value; }
        }

        public DateTime? LastPriceChangePrice5
        {
            get { return this._priceList.LastPriceChangePrice5; }
            set { this._priceList.LastPriceChangePrice5 = value; }
        }

        public DateTime? LastPriceChangePrice6
        {
            get { return this._priceList.LastPriceChangePrice6; }
            set { this._priceList.LastPriceChangePrice6 = value; }
        }

        public DateTime? LastPriceChangePrice7
        {
            get { return this._priceList.LastPriceChangePrice7; }
            set { this._priceList.LastPriceChangePrice7 = value; }
        }

        public DateTime? LastPriceChangePrice8
        {
            get { return this._priceList.LastPriceChangePrice8; }
            set { this._priceList.LastPriceChangePrice8 = value; }
        }

        public DateTime? LastPriceChangePrice9
        {
            get { return this._priceList.LastPriceChangePrice9; }
            set { this._priceList.LastPriceChangePrice9 = value; }
        }

        public DateTime? LastPriceChangePrice10
        {
            get { return this._priceList.LastPriceChangePrice10; }
            set { this._priceList.LastPriceChangePrice10 = value; }
        }

        public DateTime? LastPriceChangePrice11
        {
            get { return this._priceList.LastPriceChangePrice11; }
            set { this._priceList.LastPriceChangePrice11 = value; }
        }

        public DateTime? LastPriceChangePrice12
        {
            get { return this._priceList.LastPriceChangePrice12; }
            set { this._priceList.LastPriceChangePrice12 = value; }
        }

        /// <summary>
        /// Tag-printed dates are forwarded as they stand; a new product starts them at the system's
        /// minimum date.
        /// </summary>
        public DateTime? LastTagPrintedSRP
        {
            get { return this._priceList.LastTagPrintedSRP; }
            set { this._priceList.LastTagPrintedSRP = value; }
        }

        public DateTime? LastTagPrintedPrice1
        {
            get { return this._priceList.LastTagPrintedPrice1; }
            set { this._priceList.LastTagPrintedPrice1 = value; }
        }

        public DateTime? LastTagPrintedPrice2
        {
            get { return this._priceList.LastTagPrintedPrice2; }
            set { this._priceList.LastTagPrintedPrice2 = value; }
        }

        public DateTime? LastTagPrintedPrice3
        {
            get { return this._priceList.LastTagPrintedPrice3; }
            set { this._priceList.LastTagPrintedPrice3 = value; }
        }

        public DateTime? LastTagPrintedPrice4
        {
            get { return this._priceList.LastTagPrintedPrice4; }
            set { this._priceList.LastTagPrintedPrice4 = value; }
        }

        public DateTime? LastTagPrintedPrice5
        {
            get { return this._priceList.LastTagPrintedPrice5; }
            set { this._priceList.LastTagPrintedPrice5 = value; }
        }

        public DateTime? LastTagPrintedPrice6
        {
            get { return this._priceList.LastTagPrintedPrice6; }
            set { this._priceList.LastTagPrintedPrice6 = value; }
        }

        public DateTime? LastTagPrintedPrice7
        {
            get { return this._priceList.LastTagPrintedPrice7; }
            set { this._priceList.LastTagPrintedPrice7 = value; }
        }

        public DateTime? LastTagPrintedPrice8
        {
            get { return this._priceList.LastTagPrintedPrice8; }
            set { this._priceList.LastTagPrintedPrice8 = value; }
        }

        public DateTime? LastTagPrintedPrice9
        {
            get { return this._priceList.LastTagPrintedPrice9; }
            set { this._priceList.LastTagPrintedPrice9 = value; }
        }

        public DateTime? LastTagPrintedPrice10
        {
            get { return this._priceList.LastTagPrintedPrice10; }
            set { this._priceList.LastTagPrintedPrice10 = value; }
        }

        public DateTime? LastTagPrintedPrice11
        {
            get { return this._priceList.LastTagPrintedPrice11; }
            set { this._priceList.LastTagPrintedPrice11 = value; }
        }

        public DateTime? LastTagPrintedPrice12
        {
            get { return this._priceList.LastTagPrintedPrice12; }
            set { this._priceList.LastTagPrintedPrice12 = value; }
        }

        public double User1
        {
            get { return this._priceList.User1; }
            set { this._priceList.User1 = value; }
        }

        public double User2
        {
            get { return this._priceList.User2; }
            set { this._priceList.User2 = value; }
        }

        public double User3
        {
            get { return this._priceList.User3; }
            set { this._priceList.User3 = value; }
        }

        public double User4
        {
            get { return this._priceList.User4; }
            set { this._priceList.User4 = value; }
        }

        public double User5
        {
            get { return this._priceList.User5; }
            set { this._priceList.User5 = value; }
        }

        public string PtGroup
        {
            get { return this._priceList.PtGroup; }
            set { this._priceList.PtGroup = value; }
        }

        public double RegRollPrice
        {
            get { return this._priceList.RegRollPrice; }
            set { this._priceList.RegRollPrice = value; }
        }

        public double RegCutPrice
        {
            get { return this._priceList.RegCutPrice; }
            set { this._priceList.RegCutPrice = value; }
        }

        public double PromoRollPrice
        {
            get { return this._priceList.PromoRollPrice; }
            set { this._priceList.PromoRollPrice = value; }
        }

        public double PromoCutPrice
        {
            get { return this._priceList.PromoCutPrice; }
            set { this._priceList.PromoCutPrice = value; }
        }

        public double UserReal1
        {
            get { return this._priceList.UserReal1; }
            set { this._priceList.UserReal1 = value; }
        }

        public string ECUniqueID
        {
            get { return this._priceList.ECUniqueID; }
            set { this._priceList.ECUniqueID = value; }
        }

        public string ECPriComponent
        {
            get { return this._priceList.ECPriComponent; }
            set { this._priceList.ECPriComponent = value; }
        }

        public string ECComposition
        {
            get { return this._priceList.ECComposition; }
            set { this._priceList.ECComposition = value; }
        }

        public string ECType
        {
            get { return this._priceList.ECType; }
            set { this._priceList.ECType = value; }
        }

        public double ECShipWeight
        {
            get { return this._priceList.ECShipWeight; }
            set { this._priceList.ECShipWeight = value; }
        }

        public string ECShipWeightUOM
        {
            get { return this._priceList.ECShipWeightUOM; }
            set { this._priceList.ECShipWeightUOM = value; }
        }

        public Zenlavo.Model.Types.Date RegularStartDate
        {
            get { return this._priceList.RegularStartDate; }
            set { this._priceList.RegularStartDate = value; }
        }

        public Zenlavo.Model.Types.Date PromoStartDate
        {
            get { return this._priceList.PromoStartDate; }
            set { this._priceList.PromoStartDate = value; }
        }

        public Zenlavo.Model.Types.Date PromoEndDate
        {
            get { return this._priceList.PromoEndDate; }
            set { this._priceList.PromoEndDate = value; }
        }

        /// <summary>
        /// PreSave sets LastCostUsed to the old cut cost and LastRollCostUsed to the old roll cost
        /// whenever one of the numbered prices changes.
        /// </summary>
        public double LastCostUsed
        {
            get { return this._priceList.LastCostUsed; }
            set { this._priceList.LastCostUsed = value; }
        }

        public double LastRollCostUsed
        {
            get { return this._priceList.LastRollCostUsed; }
            set { this._priceList.LastRollCostUsed = value; }
        }

        public Zenlavo.Model.Types.Date LastCostDate
        {
            get { return this._priceList.LastCostDate; }
            set { this._priceList.LastCostDate = value; }
        }

        public Zenlavo.Model.Types.Date LastPricingDate
        {
            get { return this._priceList.LastPricingDate; }
            set { this._priceList.LastPricingDate = value; }
        }

        public bool GWPrivStyleName
        {
            get { return this._priceList.GWPrivStyleName; }
            set { this._priceList.GWPrivStyleName = value; }
        }

        public bool GWPrivStyleNum
        {
            get { return this._priceList.GWPrivStyleNum; }
            set { this._priceList.GWPrivStyleNum = value; }
        }

        /// <summary>
        /// Old cost and old price columns keep the previous value of each figure; PreSave fills
        /// them when a stored value changes.
        /// </summary>
        public double OldRollCost
        {
            get { return this._priceList.OldRollCost; }
            set { this._priceList.OldRollCost = value; }
        }

        public double OldCutCost
        {
            get { return this._priceList.OldCutCost; }
            set { this._priceList.OldCutCost = value; }
        }

        public double OldPrice1
        {
            get { return this._priceList.OldPrice1; }
            set { this._priceList.OldPrice1 = value; }
        }

        public double OldPrice2
        {
            get { return this._priceList.OldPrice2; }
            set { this._priceList.OldPrice2 = value; }
        }

        public double OldPrice3
        {
            get { return this._priceList.OldPrice3; }
            set { this._priceList.OldPrice3 = value; }
        }

        public double OldPrice4
        {
            get { return this._priceList.OldPrice4; }
            set { this._priceList.OldPrice4 = value; }
        }

        public double OldPrice5
        {
            get { return this._priceList.OldPrice5; }
            set { this._priceList.OldPrice5 = value; }
        }

        public double OldPrice6
        {
            get { return this._priceList.OldPrice6; }
            set { this._priceList.OldPrice6 = value; }
        }

        public double OldPrice7
        {
            get { return this._priceList.OldPrice7; }
            set { this._priceList.OldPrice7 = value; }
        }

        public double OldPrice8
        {
            get { return this._priceList.OldPrice8; }
            set { this._priceList.OldPrice8 = value; }
        }

        public double OldPrice9
        {
            get { return this._priceList.OldPrice9; }
            set { this._priceList.OldPrice9 = value; }
        }

        public double OldPrice10
        {
            get { return this._priceList.OldPrice10; }
            set { this._priceList.OldPrice10 = value; }
        }

        public double OldPrice11
        {
            get { return this._priceList.OldPrice11; }
            set { this._priceList.OldPrice11 = value; }
        }

        public double OldPrice12
        {
            get { return this._priceList.OldPrice12; }
            set { this._priceList.OldPrice12 = value; }
        }

        public double OldPriceSRP
        {
            get { return this._priceList.OldPriceSRP; }
            set { this._priceList.OldPriceSRP = value; }
        }

        public string PriceCode
        {
            get { return this._priceList.PriceCode; }
            set { this._priceList.PriceCode = value; }
        }

        public string Construction
        {
            get { return this._priceList.Construction; }
            set { this._priceList.Construction = value; }
        }

        public int CountryofOrigin
        {
            get { return this._priceList.CountryofOrigin; }
            set { this._priceList.CountryofOrigin = value; }
        }

        public Zenlavo.Model.Types.Date LastUpdateEC
        {
            get { return this._priceList.LastUpdateEC; }
            set { this._priceList.LastUpdateEC = value; }
        }

        public Zenlavo.Model.Types.Date LastUpdateGW
        {
            get { return this._priceList.LastUpdateGW; }
            set { this._priceList.LastUpdateGW = value; }
        }

        public bool PTLockPrice_1
        {
            get { return this._priceList.PTLockPrice_1; }
            set { this._priceList.PTLockPrice_1 = value; }
        }

        public bool PTLockPrice_2
        {
            get { return this._priceList.PTLockPrice_2; }
            set { this._priceList.PTLockPrice_2 = value; }
        }

        public bool PTLockPrice_3
        {
            get { return this._priceList.PTLockPrice_3; }
            set { this._priceList.PTLockPrice_3 = value; }
        }

        public bool PTLockPrice_4
        {
            get { return this._priceList.PTLockPrice_4; }
            set { this._priceList.PTLockPrice_4 = value; }
        }

        public bool PTLockPrice_5
        {
            get { return this._priceList.PTLockPrice_5; }
            set { this._priceList.PTLockPrice_5 = value; }
        }

        public bool PTLockPrice_6
        {
            get { return this._priceList.PTLockPrice_6; }
            set { this._priceList.PTLockPrice_6 = value; }
        }

        public bool PTLockPrice_7
        {
            get { return this._priceList.PTLockPrice_7; }
            set { this._priceList.PTLockPrice_7 = value; }
        }

        public bool PTLockPrice_8
        {
            get { return this._priceList.PTLockPrice_8; }
            set { this._priceList.PTLockPrice_8 = value; }
        }

        public bool PTLockPrice_9
        {
            get { return this._priceList.PTLockPrice_9; }
            set { this._priceList.PTLockPrice_9 = value; }
        }

        public bool PTLockPrice_10
        {
            get { return this._priceList.PTLockPrice_10; }
            set { this._priceList.PTLockPrice_10 = value; }
        }

        public bool PTLockPrice_11
        {
            get { return this._priceList.PTLockPrice_11; }
            set { this._priceList.PTLockPrice_11 = value; }
        }

        public bool PTLockPrice_12
        {
            get { return this._priceList.PTLockPrice_12; }
            set { this._priceList.PTLockPrice_12 = value; }
        }

        public string GWFusionBaseStyle
        {
            get { return this._priceList.GWFusionBaseStyle; }
            set { this._priceList.GWFusionBaseStyle = value; }
        }

        public bool PTLockPrice_SRP
        {
            get { return this._priceList.PTLockPrice_SRP; }
            set { this._priceList.PTLockPrice_SRP = value; }
        }

        public double NetCalcPercent
        {
            get { return this._priceList.NetCalcPercent; }
            set { this._priceList.NetCalcPercent = value; }
        }

        public Zenlavo.Model.Flags.MeasureProductFlag MeasureProductFlag
        {
            get { return this._priceList.MeasureProductFlag; }
            set { this._priceList.MeasureProductFlag = value; }
        }

        /// <summary>
        /// Measure status has no setter; PreSave rewrites the raw MeasureProduct column when the
        /// status is Cached and measuring is on.
        /// </summary>
        public Zenlavo.Model.Flags.MeasureStatusFlag MeasureStatusFlag
        {
            get { return this._priceList.MeasureStatusFlag; }
        }

        public Zenlavo.Model.Flags.EstimatingUomFlag EstimatingUomFlag
        {
            get { return this._priceList.EstimatingUomFlag; }
            set { this._priceList.EstimatingUomFlag = value; }
        }

        public double WasteFactor
        {
            get { return this._priceList.WasteFactor; }
            set { this._priceList.WasteFactor = value; }
        }

        public int TSeams
        {
            get { return this._priceList.TSeams; }
            set { this._priceList.TSeams = value; }
        }

        public Zenlavo.Model.Flags.WasteFactorTypeFlag WasteFactorTypeFlag
        {
            get { return this._priceList.WasteFactorTypeFlag; }
            set { this._priceList.WasteFactorTypeFlag = value; }
        }

        public bool? UseTaxRule
        {
            get { return this._priceList.UseTaxRule; }
            set { this._priceList.UseTaxRule = value; }
        }

        public int MinPlank_Length
        {
            get { return this._priceList.MinPlank_Length; }
            set { this._priceList.MinPlank_Length = value; }
        }

        public Zenlavo.Model.Flags.WasteRotationFlag WasteRotationFlag
        {
            get { return this._priceList.WasteRotationFlag; }
            set { this._priceList.WasteRotationFlag = value; }
        }

        /// <summary>
        /// Audit columns of the price list row, forwarded so callers can show who inserted or last
        /// changed it and when.
        /// </summary>
        public string PriceList_Insertedby { get { return this._priceList.InsertedBy; } set { this._priceList.InsertedBy = value; } }
        public DateTime? PriceList_InsertedDateTime { get { return this._priceList.InsertedDateTime; } set { this._priceList.InsertedDateTime = value; } }
        public string PriceList_LastChangedBy { get { return this._priceList.LastChangedBy; } set { this._priceList.LastChangedBy = value; } }
        public DateTime? PriceList_LastChangedDateTime { get { return this._priceList.LastChangedDateTime; } set { this._priceList.LastChangedDateTime = value; } }
        /// <summary>
        /// Reads LastChangedDateTime through GetBackingFieldValue, the accessor PreSave uses to get
        /// stored values for comparison, with null as the fallback.
        /// </summary>
        public DateTime? PriceList_LastChangedDateTime_Backing { get { return this._priceList.GetBackingFieldValue<DateTime?>("LastChangedDateTime", null); } }

        public string FOBPoint
        {
            get { return this._prodAdd.FOBPoint; }
            set { this._prodAdd.FOBPoint = value; }
        }

        /// <summary>
        /// Setting the status also keeps the cancel date in step: Active clears it, InActive stamps
        /// the current time when none is set, and an inactive product that already has a cancel
        /// date keeps it.
        /// </summary>
        public Zenlavo.Model.Flags.StatusFlag StatusFlag
        {
            get { return this._prodAdd.StatusFlag; }
            set
            {
                this._prodAdd.StatusFlag = value;
                if (value == StatusFlag.Active && this.CancelDate != null)
                {
                    this.CancelDate = null;
                }
                else if (value == StatusFlag.InActive && this.CancelDate == null)
                {
                    this.CancelDate = new Date(DateTime.Now);
                }
            }
        }

        /// <summary>
        /// For stored products PreSave reverts a change of entry type away from e-commerce or
        /// gateway.
        /// </summary>
        public Zenlavo.Model.Flags.EntryTypeFlag EntryTypeFlag
        {
            get { return this._prodAdd.EntryTypeFlag; }
            set { this._prodAdd.EntryTypeFlag = value; }
        }

        public string PrivSerialNo
        {
            get { return this._prodAdd.PrivSerialNo; }
            set { this._prodAdd.PrivSerialNo = value; }
        }

        /// <summary>
        /// InputDate has no setter here; CreateProduct writes it in SQL for the products it builds.
        /// </summary>
        public Zenlavo.Model.Types.Date InputDate
        {
            get { return this._prodAdd.InputDate; }
        }

        /// <summary>
        /// Also kept in step with the status by the StatusFlag setter.
        /// </summary>
        public Zenlavo.Model.Types.Date CancelDate
        {
            get { return this._prodAdd.CancelDate; }
            set { this._prodAdd.CancelDate = value; }
        }

        public double BuyConversion
        {
            get { return this._prodAdd.BuyConversion; }
            set { this._prodAdd.BuyConversion = value; }
        }

        public double SellConversion
        {
            get { return this._prodAdd.SellConversion; }
            set { this._prodAdd.SellConversion = value; }
        }

        public string BuyUnit
        {
            get { return this._prodAdd.BuyUnit; }
            set { this._prodAdd.BuyUnit = value; }
        }

        public string StockUnit
        {
            get { return this._prodAdd.StockUnit; }
            set { this._prodAdd.StockUnit = value; }
        }

        public string SellUnit
        {
            get { return this._prodAdd.SellUnit; }
            set { this._prodAdd.SellUnit = value; }
        }

        public int Category
        {
            get { return this._prodAdd.Category; }
            set { this._prodAdd.Category = value; }
        }

        public string Collection
        {
            get { return this._prodAdd.Collection; }
            set { this._prodAdd.Collection = value; }
        }

        public int Species
        {
            get { return this._prodAdd.Species; }
            set { this._prodAdd.Species = value; }
        }

        public double ShipWeight
        {
            get { return this._prodAdd.ShipWeight; }
            set { this._prodAdd.ShipWeight = value; }
        }

        public int ShipWeightUOM
        {
            get { return this._prodAdd.ShipWeightUOM; }
            set { this._prodAdd.ShipWeightUOM = value; }
        }

        /// <summary>
        /// Caption looked up for the ship weight unit code on every read.
        /// </summary>
        public string ShipWeightUOMCaption { get { return Zenlavo.Model.Common.ShipWeightUOM.GetShipWeightUOMCaption(this.ShipWeightUOM); } }

        public double ItemThickness
        {
            get { return this._prodAdd.ItemThickness; }
            set { this._prodAdd.ItemThickness = value; }
        }

        public bool BuySellOverride
        {
            get { return this._prodAdd.BuySellOverride; }
            set { this._prodAdd.BuySellOverride = value; }
        }

        public string PrivCollection
        {
            get { return this._prodAdd.PrivCollection; }
            set { this._prodAdd.PrivCollection = value; }
        }

        public string ThicknessUOM
        {
            get { return this._prodAdd.ThicknessUOM; }
            set { this._prodAdd.ThicknessUOM = value; }
        }

        /// <summary>
        /// Caption looked up for the thickness unit code on every read.
        /// </summary>
        public string ThicknessUOMCaption { get { return Zenlavo.Model.Common.UOMThickness.GetUOMThicknessCaption(this.ThicknessUOM); } }

        /// <summary>
        /// Audit columns of the ProdAdd row, forwarded like those of the price list row.
        /// </summary>
        public string ProdAdd_Insertedby { get { return this._prodAdd.InsertedBy; } set { this._prodAdd.InsertedBy = value; } }
        public DateTime? ProdAdd_InsertedDateTime { get { return this._prodAdd.InsertedDateTime; } set { this._prodAdd.InsertedDateTime = value; } }
        public string ProdAdd_LastChangedBy { get { return this._prodAdd.LastChangedBy; } set { this._prodAdd.LastChangedBy = value; } }
        public DateTime? ProdAdd_LastChangedDateTime { get { return this._prodAdd.LastChangedDateTime; } set { this._prodAdd.LastChangedDateTime = value; } }
        /// <summary>
        /// Reads the ProdAdd row's LastChangedDateTime through GetBackingFieldValue, with null as
        /// the fallback.
        /// </summary>
        public DateTime? ProdAdd_LastChangedDateTime_Backing { get { return this._prodAdd.GetBackingFieldValue<DateTime?>("LastChangedDateTime", null); } }

        /// <summary>
        /// Sender ID and account number are trimmed of trailing spaces both ways; PreSave reverts
        /// them unless a gateway edit fills an empty stored sender ID.
        /// </summary>
        public string SenderID
        {
            get { return this._priceEc.SenderID.TrimEnd(); }
            set { this._priceEc.SenderID = value.TrimEnd(); }
        }

        public string AcctNum
        {
            get { return this._priceEc.AcctNum.TrimEnd(); }
            set { this._priceEc.AcctNum = value.TrimEnd(); }
        }

        /// <summary>
        /// Audit columns of the e-commerce row.
        /// </summary>
        public string PriceEc_Insertedby { get { return this._priceEc.InsertedBy; } set { this._priceEc.InsertedBy = value; } }
        public DateTime? PriceEc_InsertedDateTime { get { return this._priceEc.InsertedDateTime; } set { this._priceEc.InsertedDateTime = value; } }
        public string PriceEc_LastChangedBy { get { return this._priceEc.LastChangedBy; } set { this._priceEc.LastChangedBy = value; } }
        public DateTime? PriceEc_LastChangedDateTime { get { return this._priceEc.LastChangedDateTime; } set { this._priceEc.LastChangedDateTime = value; } }
        public DateTime? PriceEc_LastChangedDateTime_Backing { get { return this._priceEc.GetBackingFieldValue<DateTime?>("LastChangedDateTime", null); } }

        /// <summary>
        /// Roll sizes are among the fields PreSave reverts when a feed-owned product is edited
        /// manually.
        /// </summary>
        public double RollLength
        {
            get { return this._rollAdd.RollLength; }
            set { this._rollAdd.RollLength = value; }
        }

        public double RollWidth
        {
            get { return this._rollAdd.RollWidth; }
            set { this._rollAdd.RollWidth = value; }
        }

        public int Backing
        {
            get { return this._rollAdd.Backing; }
            set { this._rollAdd.Backing = value; }
        }

        public double PileHeight
        {
            get { return this._rollAdd.PileHeight; }
            set { this._rollAdd.PileHeight = value; }
        }

        public double Weight
        {
            get { return this._rollAdd.Weight; }
            set { this._rollAdd.Weight = value; }
        }

        public string ToxicityNum
        {
            get { return this._rollAdd.ToxicityNum; }
            set { this._rollAdd.ToxicityNum = value; }
        }

        public double ECFaceWeight
        {
            get { return this._rollAdd.ECFaceWeight; }
            set { this._rollAdd.ECFaceWeight = value; }
        }

        public string ECFaceWeightUOM
        {
            get { return this._rollAdd.ECFaceWeightUOM; }
            set { this._rollAdd.ECFaceWeightUOM = value; }
        }

        public double CutGap
        {
            get { return this._rollAdd.CutGap; }
            set { this._rollAdd.CutGap = value; }
        }

        public double SeamWidth
        {
            get { return this._rollAdd.SeamWidth; }
            set { this._rollAdd.SeamWidth = value; }
        }

        public Zenlavo.Model.Flags.CutSquareFlag CutSquareFlag
        {
            get { return this._rollAdd.CutSquareFlag; }
            set { this._rollAdd.CutSquareFlag = value; }
        }

        public Zenlavo.Model.Flags.CutGapTypeFlag CutGapTypeFlag
        {
            get { return this._rollAdd.CutGapTypeFlag; }
            set { this._rollAdd.CutGapTypeFlag = value; }
        }

        public int CutIncrement
        {
            get { return this._rollAdd.CutIncrement; }
            set { this._rollAdd.CutIncrement = value; }
        }

        /// <summary>
        /// Audit columns of the roll row.
        /// </summary>
        public string RollAdd_Insertedby { get { return this._rollAdd.InsertedBy; } set { this._rollAdd.InsertedBy = value; } }
        public DateTime? RollAdd_InsertedDateTime { get { return this._rollAdd.InsertedDateTime; } set { this._rollAdd.InsertedDateTime = value; } }
        public string RollAdd_LastChangedBy { get { return this._rollAdd.LastChangedBy; } set { this._rollAdd.LastChangedBy = value; } }
        public DateTime? RollAdd_LastChangedDateTime { get { return this._rollAdd.LastChangedDateTime; } set { this._rollAdd.LastChangedDateTime = value; } }
        public DateTime? RollAdd_LastChangedDateTime_Backing { get { return this._rollAdd.GetBackingFieldValue<DateTime?>("LastChangedDateTime", null); } }

        /// <summary>
        /// Sale start and end dates live on the ProdOnSale row, which exists only for roll and item
        /// products once loaded.
        /// </summary>
        public Zenlavo.Model.Types.Date OnSaleStartDate
        {
            get { return this._prodOnSale.StartDate; }
            set { this._prodOnSale.StartDate = value; }
        }

        public Zenlavo.Model.Types.Date OnSaleEndDate
        {
            get { return this._prodOnSale.EndDate; }
            set { this._prodOnSale.EndDate = value; }
        }

        /// <summary>
        /// Audit columns of the sale row.
        /// </summary>
        public string ProdOnSale_Insertedby { get { return this._prodOnSale.InsertedBy; } set { this._prodOnSale.InsertedBy = value; } }
        public DateTime? ProdOnSale_InsertedDateTime { get { return this._prodOnSale.InsertedDateTime; } set { this._prodOnSale.InsertedDateTime = value; } }
        public string ProdOnSale_LastChangedBy { get { return this._prodOnSale.LastChangedBy; } set { this._prodOnSale.LastChangedBy = value; } }
        public DateTime? ProdOnSale_LastChangedDateTime { get { return this._prodOnSale.LastChangedDateTime; } set { this._prodOnSale.LastChangedDateTime = value; } }
        public DateTime? ProdOnSale_LastChangedDateTime_Backing { get { return this._prodOnSale.GetBackingFieldValue<DateTime?>("LastChangedDateTime", null); } }
        #endregion

        #region .  Public Computed Properties  .
        /// <summary>
        /// Queried from the database on each read rather than taken from ProductSets, so it
        /// reflects saved membership only.
        /// </summary>
        public bool HasProductSets { get { return Zenlavo.Model.Common.ProductGroupXREF.InSets(this._priceList.SeqNum); } }

        /// <summary>
        /// Reports whether any column of an already stored row differs from the snapshot. Rows
        /// without a sequence number are skipped, so a product never saved reports false. The
        /// checks go row by row and stop after the first changed row; PreSave uses the result to
        /// decide whether to stamp price history.
        /// </summary>
        public bool HasChangedExisting
        {
            get
            {
                bool isDirty = false;
                // Price list comparison. Both sides use the raw row members, not the product
                // properties, so rules such as the roll Units override play no part in it.
                if (this._priceList != null && this._priceList.SeqNum != 0)
                {
                    if (this._supplier != this._priceList.Supplier ||
                        this._supplier_Style != this._priceList.Supplier_Style ||
                        this._private_Style != this._priceList.Private_Style ||
                        this._fiberManf != this._priceList.FiberManf ||
                        this._roll_Price != this._priceList.Roll_Price ||
                        this._cut_Price != this._priceList.Cut_Price ||
                        this._contract_Labor != this._priceList.Contract_Labor ||
                        this._retail_Labor != this._priceList.Retail_Labor ||
                        this._pr_Code != this._priceList.Pr_Code ||
                        this._styleType != this._priceList.StyleType ||
                        this._sampleType != this._priceList.SampleType ||
                        this._fiberType != this._priceList.FiberType ||
                        this._adhesiveType != this._priceList.AdhesiveType ||
                        this._seamSealer != this._priceList.SeamSealer ||
                        this._load != this._priceList.Load ||
                        this._freeNumeric != this._priceList.FreeNumeric ||
                        this._freeText_ != this._priceList.FreeText_ ||
                        this._quality != this._priceList.Quality ||
                        this._warranty != this._priceList.Warranty ||
                        this._freight_Factor != this._priceList.Freight_Factor ||
                        this._round != this._priceList.Round ||
                        this._formula1 != this._priceList.Formula1 ||
                        this._formula2 != this._priceList.Formula2 ||
                        this._formula3 != this._priceList.Formula3 ||
                        this._formula4 != this._priceList.Formula4 ||
                        this._formula5 != this._priceList.Formula5 ||
                        this._formula6 != this._priceList.Formula6 ||
                        this._price1 != this._priceList.Price1 ||
                        this._price2 != this._priceList.Price2 ||
                        this._price3 != this._priceList.Price3 ||
                        this._price4 != this._priceList.Price4 ||
                        this._price5 != this._priceList.Price5 ||
                        this._price6 != this._priceList.Price6 ||
                        this._commission1 != this._priceList.Commission1 ||
                        this._commission2 != this._priceList.Commission2 ||
                        this._commission3 != this._priceList.Commission3 ||
                        this._commission4 != this._priceList.Commission4 ||
                        this._commission5 != this._priceList.Commission5 ||
                        this._commission6 != this._priceList.Commission6 ||
                        this._padCost != this._priceList.PadCost ||
                        this._specialRoll != this._priceList.SpecialRoll ||
                        this._specialCut != this._priceList.SpecialCut ||
                        this._purRebate != this._priceList.PurRebate ||
                        this._advRebate != this._priceList.AdvRebate ||
                        this._yarnType != this._priceList.YarnType ||
                        this._styleNum != this._priceList.StyleNum ||
                        this._manufacturer != this._priceList.Manufacturer ||
                        this._privLabelCo != this._priceList.PrivLabelCo ||
                        this._units != this._priceList.Units ||
                        this._transDate != this._priceList.TransDate ||
                        this._serialNo != this._priceList.SerialNo ||
                        this._privStyleNum != this._priceList.PrivStyleNum ||
                        this._prodType != this._priceList.ProdType ||
                        this._itemLength != this._priceList.ItemLength ||
                        this._itemWidth != this._priceList.ItemWidth ||
                        this._bAProd != this._priceList.BAProd ||
                        this._prodSpec1 != this._priceList.ProdSpec1 ||
                        this._prodSpec2 != this._priceList.ProdSpec2 ||
                        this._prodSpec3 != this._priceList.ProdSpec3 ||
                        this._roundDollarsLow != this._priceList.RoundDollarsLow ||
                        this._freeSpace != this._priceList.FreeSpace ||
                        this._fHANumber != this._priceList.FHANum ||
                        this._mSRP != this._priceList.MSRP ||
                        this._equipmentRental != this._priceList.EquipmentRental ||
                        this._nonCommission != this._priceList.NonCommission ||
                        this._actLength != this._priceList.ActLength ||
                        this._actWidth != this._priceList.ActWidth ||
                        this._actLengthUnits != this._priceList.ActLengthUnits ||
                        this._actWidthUnits != this._priceList.ActWidthUnits ||
                        this._mP2 != this._priceList.MP2 ||
                        this._price7 != this._priceList.Price7 ||
                        this._price8 != this._priceList.Price8 ||
                        this._price9 != this._priceList.Price9 ||
                        this._price10 != this._priceList.Price10 ||
                        this._price11 != this._priceList.Price11 ||
                        this._price12 != this._priceList.Price12 ||
                        this._formula7 != this._priceList.Formula7 ||
                        this._formula8 != this._priceList.Formula8 ||
                        this._formula9 != this._priceList.Formula9 ||
                        this._formula10 != this._priceList.Formula10 ||
                        this._formula11 != this._priceList.Formula11 ||
                        this._formula12 != this._priceList.Formula12 ||
                        this._commission7 != this._priceList.Commission7 ||
                        this._commission8 != this._priceList.Commission8 ||
                        this._commission9 != this._priceList.Commission9 ||
                        this._commission10 != this._priceList.Commission10 ||
                        this._commission11 != this._priceList.Commission11 ||
                        this._commission12 != this._priceList.Commission12 ||
                        this._roundCent != this._priceList.RoundCent ||
                        this._roundDollar != this._priceList.RoundDollar ||
                        this._roundDollarsHigh != this._priceList.RoundDollarsHigh ||
                        this._roundCentsHigh != this._priceList.RoundCentsHigh ||
                        this._roundCentsLow != this._priceList.RoundCentsLow ||
                        this._roundToDollarReg != this._priceList.RoundToDollarReg ||
                        this._roundToCentReg != this._priceList.RoundToCentReg ||
                        this._store_Code != this._priceList.Store_Code ||
                        this._comm7 != this._priceList.Comm7 ||
                        this._comm8 != this._priceList.Comm8 ||
                        this._comm9 != this._priceList.Comm9 ||
                        this._comm10 != this._priceList.Comm10 ||
                        this._comm11 != this._priceList.Comm11 ||
                        this._comm12 != this._priceList.Comm12 ||
                        this._eCDownLoadFileName != this._priceList.ECDownLoadFileName ||
                        this._eCProductID != this._priceList.ECProductID ||
                        this._sRPFormula != this._priceList.SRPFormula ||
                        this._patternLength != this._priceList.PatternLength ||
                        this._patternWidth != this._priceList.PatternWidth ||
                        this._patternDropFlag != this._priceList.PatternDropFlag ||
                        this._berberTypeFlag != this._priceList.BerberTypeFlag ||
                        this._oldSeqNum != this._priceList.OldSeqNum ||
                        this._ecSizeID != this._priceList.EcSizeID.TrimEnd() ||
                        this._xWarranty != this._priceList.XWarranty ||
                        this._xRank != this._priceList.XRank ||
                        this._xRanking != this._priceList.XRanking ||
                        this._lastPriceChangeSRP != this._priceList.LastPriceChangeSRP ||
                        this._lastPriceChangePrice1 != this._priceList.LastPriceChangePrice1 ||
                        this._lastPriceChangePrice2 != this._priceList.LastPriceChangePrice2 ||
                        this._lastPriceChangePrice3 != this._priceList.LastPriceChangePrice3 ||
                        this._lastPriceChangePrice4 != this._priceList.LastPriceChangePrice4 ||
                        this._lastPriceChangePrice5 != this._priceList.LastPriceChangePrice5 ||
                        this._lastPriceChangePrice6 != this._priceList.LastPriceChangePrice6 ||
                        this._lastPriceChangePrice7 != this._priceList.LastPriceChangePrice7 ||
                        this._lastPriceChangePrice8 != this._priceList.LastPriceChangePrice8 ||
                        this._lastPriceChangePrice9 != this._priceList.LastPriceChangePrice9 ||
                        this._lastPriceChangePrice10 != this._priceList.LastPriceChangePrice10 ||
                        this._lastPriceChangePrice11 != this._priceList.LastPriceChangePrice11 ||
                        this._lastPriceChangePrice12 != this._priceList.LastPriceChangePrice12 ||
                        this._lastTagPrintedSRP != this._priceList.LastTagPrintedSRP ||
                        this._lastTagPrintedPrice1 != this._priceList.LastTagPrintedPrice1 ||
                        this._lastTagPrintedPrice2 != this._priceList.LastTagPrintedPrice2 ||
                        this._lastTagPrintedPrice3 != this._priceList.LastTagPrintedPrice3 ||
                        this._lastTagPrintedPrice4 != this._priceList.LastTagPrintedPrice4 ||
                        this._lastTagPrintedPrice5 != this._priceList.LastTagPrintedPrice5 ||
                        this._lastTagPrintedPrice6 != this._priceList.LastTagPrintedPrice6 ||
                        this._lastTagPrintedPrice7 != this._priceList.LastTagPrintedPrice7 ||
                        this._lastTagPrintedPrice8 != this._priceList.LastTagPrintedPrice8 ||
                        this._lastTagPrintedPrice9 != this._priceList.LastTagPrintedPrice9 ||
                        this._lastTagPrintedPrice10 != this._priceList.LastTagPrintedPrice10 ||
                        this._lastTagPrintedPrice11 != this._priceList.LastTagPrintedPrice11 ||
                        this._lastTagPrintedPrice12 != this._priceList.LastTagPrintedPrice12 ||
                        this._ptGroup != this._priceList.PtGroup ||
                        this._user1 != this._priceList.User1 ||
                        this._user2 != this._priceList.User2 ||
                        this._user3 != this._priceList.User3 ||
                        this._user4 != this._priceList.User4 ||
                        this._user5 != this._priceList.User5 ||
                        this._regRollPrice != this._priceList.RegRollPrice ||
                        this._regCutPrice != this._priceList.RegCutPrice ||
                        this._promoRollPrice != this._priceList.PromoRollPrice ||
                        this._promoCutPrice != this._priceList.PromoCutPrice ||
                        this._userReal1 != this._priceList.UserReal1 ||
                        this._eCUniqueID != this._priceList.ECUniqueID ||
                        this._eCPriComponent != this._priceList.ECPriComponent ||
                        this._eCComposition != this._priceList.ECComposition ||
                        this._eCType != this._priceList.ECType ||
                        this._eCShipWeight != this._priceList.ECShipWeight ||
                        this._eCShipWeightUOM != this._priceList.ECShipWeightUOM ||
                        this._regularStartDate != this._priceList.RegularStartDate ||
                        this._promoStartDate != this._priceList.PromoStartDate ||
                        this._promoEndDate != this._priceList.PromoEndDate ||
                        this._lastCostUsed != this._priceList.LastCostUsed ||
                        this._lastRollCostUsed != this._priceList.LastRollCostUsed ||
                        this._lastCostDate != this._priceList.LastCostDate ||
                        this._lastPricingDate != this._priceList.LastPricingDate ||
                        this._gWPrivStyleName != this._priceList.GWPrivStyleName ||
                        this._gWPrivStyleNum != this._priceList.GWPrivStyleNum ||
                        this._oldRollCost != this._priceList.OldRollCost ||
                        this._oldCutCost != this._priceList.OldCutCost ||
                        this._oldPrice1 != this._priceList.OldPrice1 ||
                        this._oldPrice2 != this._priceList.OldPrice2 ||
                        this._oldPrice3 != this._priceList.OldPrice3 ||
                        this._oldPrice4 != this._priceList.OldPrice4 ||
                        this._oldPrice5 != this._priceList.OldPrice5 ||
                        this._oldPrice6 != this._priceList.OldPrice6 ||
                        this._oldPrice7 != this._priceList.OldPrice7 ||
                        this._oldPrice8 != this._priceList.OldPrice8 ||
                        this._oldPrice9 != this._priceList.OldPrice9 ||
                        this._oldPrice10 != this._priceList.OldPrice10 ||
                        this._oldPrice11 != this._priceList.OldPrice11 ||
                        this._oldPrice12 != this._priceList.OldPrice12 ||
                        this._oldPriceSRP != this._priceList.OldPriceSRP ||
                        this._priceCode != this._priceList.PriceCode ||
                        this._construction != this._priceList.Construction ||
                        this._countryofOrigin != this._priceList.CountryofOrigin ||
                        this._lastUpdateEC != this._priceList.LastUpdateEC ||
                        this._lastUpdateGW != this._priceList.LastUpdateGW ||
                        this._pTLockPrice_1 != this._priceList.PTLockPrice_1 ||
                        this._pTLockPrice_2 != this._priceList.PTLockPrice_2 ||
                        this._pTLockPrice_3 != this._priceList.PTLockPrice_3 ||
                        this._pTLockPrice_4 != this._priceList.PTLockPrice_4 ||
                        this._pTLockPrice_5 != this._priceList.PTLockPrice_5 ||
                        this._pTLockPrice_6 != this._priceList.PTLockPrice_6 ||
                        this._pTLockPrice_7 != this._priceList.PTLockPrice_7 ||
                        this._pTLockPrice_8 != this._priceList.PTLockPrice_8 ||
                        this._pTLockPrice_9 != this._priceList.PTLockPrice_9 ||
                        this._pTLockPrice_10 != this._priceList.PTLockPrice_10 ||
                        this._pTLockPrice_11 != this._priceList.PTLockPrice_11 ||
                        this._pTLockPrice_12 != this._priceList.PTLockPrice_12 ||
                        this._gWFusionBaseStyle != this._priceList.GWFusionBaseStyle ||
                        this._pTLockPrice_SRP != this._priceList.PTLockPrice_SRP ||
                        this._netCalcPercent != this._priceList.NetCalcPercent ||
                        this._measureProduct != this._priceList.MeasureProduct ||
                        this._estimatingUOMFlag != this._priceList.EstimatingUomFlag ||
                        this._wasteFactor != this._priceList.WasteFactor ||
                        this._tSeams != this._priceList.TSeams ||
                        this._wasteFactorTypeFlag != this._priceList.WasteFactorTypeFlag ||
                        this._useTaxRule != this._priceList.UseTaxRule ||
                        this._minPlank_Length != this._priceList.MinPlank_Length ||
                        this._wasteRotationFlag != this._priceList.WasteRotationFlag
                        )
                    {
                        isDirty = true;
                    }
                }
                // ProdAdd comparison, reached only if the price list row showed no change.
                if (!isDirty && this._prodAdd != null && this._prodAdd.SeqNum != 0)
                {
                    if (this._fOBPoint != this._prodAdd.FOBPoint ||
                        this._status != this._prodAdd.Status ||
                        this._entryType != this._prodAdd.EntryType ||                        
                        this._privSerialNo != this._prodAdd.PrivSerialNo ||
                        this._inputDate != this._prodAdd.InputDate ||
                        this._cancelDate != this._prodAdd.CancelDate ||
                        this._roundCents != this._prodAdd.RoundCents ||
                        this._roundDollars != this._prodAdd.RoundDollars ||
                        this._buyConversion != this._prodAdd.BuyConversion ||
                        this._sellConversion != this._prodAdd.SellConversion ||
                        this._buyUnit != this._prodAdd.BuyUnit ||
                        this._stockUnit != this._prodAdd.StockUnit ||
                        this._sellUnit != this._prodAdd.SellUnit ||
                        this._category != this._prodAdd.Category ||
                        this._collection != this._prodAdd.Collection ||
                        this._species != this._prodAdd.Species ||
                        this._shipWeight != this._prodAdd.ShipWeight ||
                        this._shipWeightUOM != this._prodAdd.ShipWeightUOM ||                                                
                        this._itemThickness != this._prodAdd.ItemThickness ||
                        this._buySellOverride != this._prodAdd.BuySellOverride ||
                        this._privCollection != this._prodAdd.PrivCollection ||
                        this._thicknessUOM != this._prodAdd.ThicknessUOM
                        )
                    {
                        isDirty = true;
                    }
                }
                // E-commerce comparison covers sender ID and account number only.
                if (!isDirty && this._priceEc != null && this._priceEc.SeqNum != 0)
                {
                    if (this._senderID != this._priceEc.SenderID ||
                        this._acctNum != this._priceEc.AcctNum
                        )
                    {
                        isDirty = true;
                    }
                }
                // Roll row comparison, the last one checked.
                if (!isDirty && this._rollAdd != null && this._rollAdd.SeqNum != 0)
                {
                    if (this._rollLength != this._rollAdd.RollLength ||
                        this._rollWidth != this._rollAdd.RollWidth ||
                        this._backing != this._rollAdd.Backing ||
                        this._pileHeight != this._rollAdd.PileHeight ||
                        this._weight != this._rollAdd.Weight ||
                        this._toxicityNum != this._rollAdd.ToxicityNum ||                        
                        this._eCFaceWeight != this._rollAdd.ECFaceWeight ||
                        this._eCFaceWeightUOM != this._rollAdd.ECFaceWeightUOM ||
                        this._cutGap != this._rollAdd.CutGap ||
                        this._seamWidth != this._rollAdd.SeamWidth ||
                        this._cutSquare != this._rollAdd.CutSquare ||
                        this._cutGapType != this._rollAdd.CutGapType ||
                        this._cutIncrement != this._rollAdd.CutIncrement
                        )
                    {
                        isDirty = true;
                    }
                }
                return isDirty;
            }
        }

        /// <summary>
        /// Existence is delegated to the price list row; a product without one counts as not
        /// stored.
        /// </summary>
        public override bool ExistsInDatabase { get { return this.PriceList != null && this.PriceList.ExistsInDatabase; } }
        /// <summary>
        /// IsInsert is the negation of ExistsInDatabase.
        /// </summary>
        public override bool IsInsert { get { if (this.ExistsInDatabase) { return false; } return true; } }

        /// <summary>
        /// Uses the price list table name as the friendly name.
        /// </summary>
        public override string DefaultFriendlyName { get { return Zenlavo.Model.Common.PriceList.TABLE; } }

        /// <summary>
        /// The price list sequence number identifies the product in messages.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return this.SeqNum.ToString();
            }
        }
        #endregion

        /// <summary>
        /// Loads the stored product again, as Get does, and takes its parts in place of the ones
        /// held, dropping unsaved changes. A product not yet saved, or no longer stored, is left as
        /// it is and gives false.
        /// </summary>
        public override bool Refresh()
        {
            // Get(SeqNum) also reloads costs, comments and attachments and applies the active cost
            // to the header prices.
            Product stored = this.ExistsInDatabase ? Get(this.SeqNum) : null;
            if (stored == null)
            {
                return false;
            }
            this._priceList = stored._priceList;
            this._prodAdd = stored._prodAdd;
            this._priceEc = stored._priceEc;
            this._rollAdd = stored._rollAdd;
            this._prodOnSale = stored._prodOnSale;
            this._prodCost = stored._prodCost;
            this._colors = stored._colors;
            this._sampleXRefs = stored._sampleXRefs;
            this._backXRefs = stored._backXRefs;
            this._tieredCosts = stored._tieredCosts;
            this._notToExceeds = stored._notToExceeds;
            this._attachments = stored._attachments;
            this._productSets = stored._productSets;
            this._note = stored._note;
            // Retaking the snapshot after the swap makes HasChangedExisting measure from the
            // reloaded rows.
            this.TakeSnapshot();
            return true;
        }

        #region .  Public Properties  .

        /// <summary>
        /// Set by callers before Save to name the editing source; no row loads or saves it.
        /// </summary>
        public EntryTypeFlag EditByEntryType
        {
            get { return this._editByEntryType; }
            set { this._editByEntryType = value; }
        }
        #endregion

        #region .  Public Properties - Temp  .
        /// <summary>
        /// Queries available inventory on every read through HasInventory.
        /// </summary>
        public bool InventoryAvailable
        {
            get
            {
                return HasInventory(this.SeqNum);
            }
        }

        #endregion

        #region .  Public Static  Methods - Selects  .
        /// <summary>
        /// Loads a full product with costs, comments and attachments. Sequence 0 gives a blank
        /// product and an unknown sequence gives null. When costs exist, the active cost overwrites
        /// the header prices.
        /// </summary>
        public static Product Get(int inPriceListSeqNum)
        {
            Product product = null;
            if (inPriceListSeqNum == 0)
            {
                product = new Product();
            }
            else
            {
                Zenlavo.Model.Common.PriceList priceListTable = Zenlavo.Model.Common.PriceList.Get(inPriceListSeqNum);
                if (priceListTable != null)
                {
                    product = new Product(priceListTable, true, true, true);
                    // Header prices are replaced after the constructor took its snapshot, so when
                    // the active cost differs from the stored Roll_Price or Cut_Price the loaded
                    // product already reports HasChangedExisting as true.
                    if (product.ProdCosts != null && product.ProdCosts.Count > 0)
                    {
                        // Item1 goes to the roll or unit price and Item2 to the cut price; the
                        // whole tuple is then handed to SetActiveCost, which returns the list that
                        // replaces ProdCosts.
                        Tuple<double, double, Zenlavo.Model.Common.ProdCost, Zenlavo.Model.Common.ProdCost> activeCost = ProductCost.GetActiveCost(product.ProdCosts);
                        if (activeCost != null)
                        {
                            if (product.InventoryType == Zenlavo.Model.Flags.InventoryType.Roll)
                            {
                                product.Roll_Price = activeCost.Item1;
                                product.Cut_Price = activeCost.Item2;
                            }
                            else
                            {
                                // Non-roll products take only Item1, through UnitPrice, which
                                // copies it into Cut_Price too.
                                product.UnitPrice = activeCost.Item1;
                            }
                            product.ProdCosts = ProductCost.SetActiveCost(activeCost, product.ProdCosts);
                        }
                    }
                }
            }
            return product;
        }

        /// <summary>
        /// Same steps as Get(int) with the load flags and the single-color choice passed to the
        /// constructor; when loadProdCost is false the cost list is empty and the active cost step
        /// is skipped.
        /// </summary>
        public static Product Get(int inPriceListSeqNum, bool loadProdCost, bool loadComments, bool loadAttachments, int SingleColor = 0)
        {
            Product product = null;
            if (inPriceListSeqNum == 0)
            {
                product = new Product();
            }
            else
            {
                Zenlavo.Model.Common.PriceList priceListTable = Zenlavo.Model.Common.PriceList.Get(inPriceListSeqNum);
                if (priceListTable != null)
                {
                    product = new Product(priceListTable, loadProdCost, loadComments, loadAttachments, SingleColor);
                    if (product.ProdCosts != null && product.ProdCosts.Count > 0)
                    {
                        Tuple<double, double, Zenlavo.Model.Common.ProdCost, Zenlavo.Model.Common.ProdCost> activeCost = ProductCost.GetActiveCost(product.ProdCosts);
                        if (activeCost != null)
                        {
                            if (product.InventoryType == Zenlavo.Model.Flags.InventoryType.Roll)
                            {
                                product.Roll_Price = activeCost.Item1;
                                product.Cut_Price = activeCost.Item2;
                            }
                            else
                            {
                                product.UnitPrice = activeCost.Item1;
                            }
                            product.ProdCosts = ProductCost.SetActiveCost(activeCost, product.ProdCosts);
                        }
                    }
                }
            }
            return product;
        }
        /// <summary>
        /// Loads several products without costs, comments or attachments. Entries with a sequence
        /// of 0 or less are skipped; an entry whose price list row is missing adds null, which
        /// ValidProducts can strip. A ColorSeqNum of 0 loads all colors.
        /// </summary>
        public static List<Product> Get(List<ProductSequenceNumber> productRefreshes)
        {
            List<Product> products = new List<Product>();
            foreach (ProductSequenceNumber prodSeqNum in productRefreshes)
            {
                if (prodSeqNum.PriceListSeqNum > 0)
                {
                    products.Add(Product.Get(prodSeqNum.PriceListSeqNum, false, false, false, prodSeqNum.ColorSeqNum));
                }
            }

            return products;
        }
        #endregion

        #region .  Public Static  Methods - ForceMatch  .
        public static OperationResponseList ProductLevelForceMatch(Model.Common.ForceMatch productForceMatch)
        {
            return new OperationResponseList(ModelOperation.Update, false, "Product");
        } 
        #endregion

        #region .  Public Static  Methods - ColorForceMatch  .
        /// <summary>
        /// Links an existing product to an e-commerce product color by color. Matched colors take
        /// the SKU of their e-commerce color and are saved, unmatched product colors are deleted,
        /// and the product becomes an e-commerce entry. A missing product, missing e-commerce
        /// product or feed-owned product stops the color work, and the final row saves run only
        /// when no step recorded an error.
        /// </summary>
        public static OperationResponseList ColorLevelForceMatch(Model.Common.ForceMatch colorForceMatch)
        {
            OperationResponseList results = new OperationResponseList(ModelOperation.Delete, false, "Product");
            Product product = Product.Get(colorForceMatch.PriceListSeqnum);
            EC832Product ecProduct = EC832Product.Get(colorForceMatch.EC382ProductSeqnum);

            // Validate
            if (product == null)
            {
                // Each failed check adds one error result, which later blocks the final saves.
                results.AddResult("ColorLevelForceMatch", "Could not find ZENLAVO Product");
            }
            else if (ecProduct == null)
            {
                results.AddResult("ColorLevelForceMatch", "Could not find EC Product");
            }
            else if (product.EntryTypeFlag == EntryTypeFlag.ECommerce || product.EntryTypeFlag == EntryTypeFlag.Gateway)
            {
                // Only products not already owned by an e-commerce or gateway feed can be matched
                // this way.
                results.AddResult("ColorLevelForceMatch", "Cannot color level force match EC or Gateway products");
            }
            else
            {
                // Update Some Ec Product Settings
                product.SenderID = ecProduct.SenderID;
                // The product takes the e-commerce product's sender and account, through the
                // setters that trim trailing spaces, and is marked as an e-commerce entry.
                product.AcctNum = ecProduct.AccountNum;
                product.EntryTypeFlag = EntryTypeFlag.ECommerce;

                // Update/Delete Colors
                foreach (Color zenlavoColor in product.Colors)
                {
                    // Set when any match row names this color; a color named by no match row is
                    // deleted below.
                    bool ecCorrelation = false;

                    // Is there a linkage between an ecColor and the ZenlavoColor
                    foreach (Zenlavo.Model.Common.MatchedColors mc in colorForceMatch.MatchColors)
                    {
                        if (zenlavoColor.ColorSeqNum == mc.ColorSeqnum)
                        {
                            ecCorrelation = true;
                            // Retrieve the appropriate  EC color
                            foreach (EC832Color ecColor in ecProduct.EC832Colors)
                            {
                                // For each match naming this color, every e-commerce color with
                                // the matched sequence number gives its SKU, and the color is
                                // saved once per such hit.
                                if (ecColor.SeqNum == mc.EcColorSeqnum)
                                {
                                    // Copy Ec Settings to Zenlavo
                                    zenlavoColor.SkuValue = ecColor.SKU;
                                    results.AddResults(zenlavoColor.Save(false));
                                }
                            }
                        }
                    }

                    if (!ecCorrelation)
                    {
                        // Delete the Zenlavo color
                        results.AddResults(zenlavoColor.Delete(false));
                    }
                }

                // Unless unmatched e-commerce colors are to be imported, every e-commerce color
                // missing from the match rows is deleted.
                bool importAllNonMatchedECommerceColorsToProduct = colorForceMatch.ImportAllNonMatchedECommerceColorsToProduct;
                if (!importAllNonMatchedECommerceColorsToProduct)
                {
                    foreach (EC832Color ecColor in ecProduct.EC832Colors)
                    {
                        bool found = false;
                        foreach (Zenlavo.Model.Common.MatchedColors mc in colorForceMatch.MatchColors)
                        {
                            if (mc.EcColorSeqnum == ecColor.SeqNum)
                            {
                                found = true;
                                break;
                            }
                        }
                        // Delete the EC color - theoretically this has already been done when the product is refreshed
                        if (!found)
                        {
                            results.AddResults(ecColor.Delete(false));
                        }
                    }
                }
            }

            // Set Cost End Dates
            if (product != null)
            {
                // End dates are applied in memory even after a failed check (a null e-commerce
                // product leaves them alone); the costs are saved only when the results hold no
                // error.
                product.SetProdCostEndDate(ecProduct);
                if (!results.IsError)
                {
                    // The e-commerce row is linked to this product's sequence number before its
                    // save, then ProdAdd and each cost record are saved.
                    product._priceEc.PriceListSeqNum = product.SeqNum;
                    results.AddResults(product._priceEc.Save(false));
                    results.AddResults(product._prodAdd.Save(false));
                    foreach (Zenlavo.Model.Common.ProdCost prodCost in product.ProdCosts)
                    {
                        results.AddResults(prodCost.Save(false));
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Chooses one end date for every cost of the product from the e-commerce dates. A
        /// non-empty effective date of today or later wins; with no effective date, a pending date
        /// of today or later is used; with neither date, today is used. Example: an effective date
        /// of yesterday and no pending date fits no branch, so the costs keep their end dates.
        /// </summary>
        private void SetProdCostEndDate(EC832Product ec832Product)
        {
            Zenlavo.Model.Types.Date prodCostEndDate = null;
            if (ec832Product != null)
            {
                if (ec832Product.EffectiveDate >= Zenlavo.Model.Types.Date.Now
                    && ec832Product.EffectiveDate != null
                    && ec832Product.EffectiveDate.ToString() != ""
                    )
                {
                    prodCostEndDate = ec832Product.EffectiveDate;
                }
                else if ((ec832Product.EffectiveDate == null || ec832Product.EffectiveDate.ToString() == "")
                    && ec832Product.PendingDate != null
                    && ec832Product.PendingDate.ToString() != ""
                    && ec832Product.PendingDate >= Zenlavo.Model.Types.Date.Now
                    )
                {
                    prodCostEndDate = ec832Product.PendingDate;
                }
                else if ((ec832Product.EffectiveDate == null
                    || ec832Product.EffectiveDate.ToString() == "")
                    && (ec832Product.PendingDate == null
                    || ec832Product.PendingDate.ToString() == ""))
                {
                    prodCostEndDate = Zenlavo.Model.Types.Date.Now;
                }
                // Every cost record gets the same end date, active or not.
                if (prodCostEndDate != null)
                {
                    foreach (Zenlavo.Model.Common.ProdCost prodCost in this.ProdCosts)
                    {
                        prodCost.DateTo = prodCostEndDate;
                    }
                }
            }
        }
        #endregion

        #region .  Public Instance  Methods - Save/Delete  .
        /// <summary>
        /// Writes the whole product in one transaction. PreSave adjusts values first, validation
        /// runs unless skipped, and the price list row is saved before the others so its sequence
        /// number exists for every dependent row. Each later step runs only while no error is
        /// recorded, and the transaction commits only when the final result holds no error.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Decided before PreSave runs, from whether the price list row was stored at the time
            // of the call.
            ModelOperation database = this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert;
            OperationResponseList opResponse = new OperationResponseList(database, skipValidation, this);
            this.PreSave();
            if (!skipValidation)
            {
                // The validator is built after PreSave, so it checks the adjusted values,
                // including any cost record PreSave added.
                Zenlavo.Model.Validation.IDataValidator validator = this.GetDataValidator();
                
                foreach (Color color in this.Colors)
                {
                    // On insert every color is marked with Int32.MinValue while the validator
                    // runs, and afterwards those colors are reset to 0, so the marker is seen only
                    // by validation.
                    if (opResponse.Operation == ModelOperation.Insert)
                    {
                        color.PriceListSeqNum = Int32.MinValue;
                    }
                    // On update, colors not yet linked take this product's sequence number before
                    // validation.
                    if (opResponse.Operation == ModelOperation.Update && color.PriceListSeqNum == 0)
                    {
                        color.PriceListSeqNum = this.SeqNum;
                    }
                }

                opResponse.Validation = validator.Validate(database);

                foreach (Color color in this.Colors)
                {
                    if (color.PriceListSeqNum == Int32.MinValue)
                    {
                        color.PriceListSeqNum = 0;
                    }
                }
            }

            if (!opResponse.IsError)
            {
                using (SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    DbLogon.BeginTransation(command);
                    try
                    {
                        // The price list row goes first; the sequence number it yields is copied
                        // into every later row.
                        opResponse.AddResults(this._priceList.Save(true));
                        if (!opResponse.IsError)
                        {
                            // ProdAdd is linked and saved for every inventory type, service
                            // included.
                            this._prodAdd.PriceListSeqNum = this.SeqNum;
                            opResponse.AddResults(this._prodAdd.Save(true));
                        }
                        if (!opResponse.IsError)
                        {
                            // The active cost is marked before the records are saved; a list
                            // without an active cost is saved as it stands.
                            Tuple<double, double, Zenlavo.Model.Common.ProdCost, Zenlavo.Model.Common.ProdCost> activeCost = ProductCost.GetActiveCost(this._prodCost);
                            if (activeCost != null)
                            {
                                this._prodCost = ProductCost.SetActiveCost(activeCost, this._prodCost);
                            }
                            foreach (Zenlavo.Model.Common.ProdCost prodCost in this._prodCost)
                            {
                                prodCost.PriceListSeqNum = this.SeqNum;
                                opResponse.AddResults(prodCost.Save(true));
                            }
                            // After saving, the cost list is replaced by a fresh load, so the
                            // in-memory list matches the stored rows.
                            this.ProdCosts = Zenlavo.Model.Common.ProdCost.GetForPriceListSeqNum(this.PriceList.SeqNum, false);
                        }
                        // Service products stop here: the roll, e-commerce, sale, cross reference,
                        // tiered cost, color and set writes run only for other types.
                        if (this.InventoryType != Model.Flags.InventoryType.Service)
                        {
                            if (!opResponse.IsError)
                            {
                                this._rollAdd.PriceListSeqNum = this.SeqNum;
                                opResponse.AddResults(this._rollAdd.Save(true));
                            }
                            if (!opResponse.IsError)
                            {
                                this._priceEc.PriceListSeqNum = this.SeqNum;
                                opResponse.AddResults(this._priceEc.Save(true));
                            }
                            if (!opResponse.IsError)
                            {
                                this._prodOnSale.PriceListSeqNum = this.SeqNum;
                                // InsertDate is set to now on every save, not just on the first.
                                this._prodOnSale.InsertDate = DateTime.Now;
                                opResponse.AddResults(this._prodOnSale.Save(true));
                            }
                            if (!opResponse.IsError)
                            {
                                // Cross references flagged for delete are deleted and the rest
                                // saved, all on the same transaction.
                                foreach (Zenlavo.Model.Common.SampleXRef sampleXR in this._sampleXRefs)
                                {
                                    if (!sampleXR.FlagForDelete)
                                    {
                                        opResponse.AddResults(sampleXR.Save(true));
                                    }
                                    else
                                    {
                                        opResponse.AddResults(sampleXR.Delete(true));
                                    }
                                }
                            }
                            if (!opResponse.IsError)
                            {
                                foreach (Zenlavo.Model.Common.BackXRef backXR in this._backXRefs)
                                {
                                    if (!backXR.FlagForDelete)
                                    {
                                        opResponse.AddResults(backXR.Save(true));
                                    }
                                    else
                                    {
                                        opResponse.AddResults(backXR.Delete(true));
                                    }
                                }
                            }
                            if (!opResponse.IsError)
                            {
                                // A tiered cost is written only when its type matches the editing
                                // source: gateway tiers for a gateway edit, e-commerce tiers for
                                // an e-commerce edit and manual tiers for any other edit. E.g. a
                                // manual edit of a product with a manual and a gateway tier writes
                                // only the manual one.
                                foreach (Zenlavo.Model.Common.TieredCost tieredCost in this._tieredCosts)
                                {
                                    tieredCost.PriceListSeqNum = this.SeqNum;
                                    if (this.EditByEntryType == EntryTypeFlag.Gateway && tieredCost.TieredCostTypeFlag == TieredCostTypeFlag.Gateway)
                                    {
                                        opResponse.AddResults(tieredCost.Save(true));
                                    }
                                    else if (this.EditByEntryType == EntryTypeFlag.ECommerce && tieredCost.TieredCostTypeFlag == TieredCostTypeFlag.ECommerce)
                                    {
                                        opResponse.AddResults(tieredCost.Save(true));
                                    }
                                    else if (this.EditByEntryType != EntryTypeFlag.ECommerce && this.EditByEntryType != EntryTypeFlag.Gateway && tieredCost.TieredCostTypeFlag == TieredCostTypeFlag.Manual)
                                    {
                                        opResponse.AddResults(tieredCost.Save(true));
                                    }
                                }
                            }
                            if (!opResponse.IsError)
                            {
                                // Not-to-exceed entries are inserted only during a gateway edit,
                                // and only those not yet stored (SeqNum 0); stored ones are not
                                // updated here.
                                if (this.EditByEntryType == EntryTypeFlag.Gateway)
                                {
                                    foreach (Zenlavo.Model.Common.TieredCost tieredCost in this._notToExceeds)
                                    {
                                        tieredCost.PriceListSeqNum = this.SeqNum;
                                        if (tieredCost.SeqNum == 0)
                                        {
                                            opResponse.AddResults(tieredCost.Save(true));
                                        }
                                    }
                                }
                            }
                            if (!opResponse.IsError)
                            {
                                foreach (Color color in this.Colors)
                                {
                                    // Each color takes the product's sequence number and the
                                    // editing source before it is saved or deleted according to
                                    // FlagForDelete.
                                    color.PriceListSeqNum = this.SeqNum;
                                    color.EditByEntryType = this.EditByEntryType;
                                    if (!color.FlagForDelete)
                                    {
                                        opResponse.AddResults(color.Save(true));
                                    }
                                    else
                                    {
                                        opResponse.AddResults(color.Delete(true));
                                    }
                                }
                            }
                            if (!opResponse.IsError)
                            {
                                // Membership is synced only when the list has entries, so an empty
                                // or null list leaves stored memberships as they are. Otherwise
                                // the stored set numbers are diffed against the list: stored {3,
                                // 5} and listed {5, 7} adds 7 and removes 3.
                                if (this.ProductSets != null && this.ProductSets.Count > 0)
                                {
                                    // A null lookup result is treated as no current membership.
                                    List<int> oldProductSetSeqNums = Zenlavo.Model.Common.ProductGroupXREF.GetSetSeqNums(this.SeqNum) ?? new List<int>();
                                    // When the product currently belongs to no set, every listed
                                    // set is added.
                                    foreach (int seqNumNew in this.ProductSets)
                                    {
                                        if (!oldProductSetSeqNums.Contains(seqNumNew))
                                        {
                                            opResponse.AddResults(Model.Common.ProductGroupXREF.AddProduct(seqNumNew, this.SeqNum));
                                        }
                                    }
                                    foreach (int seqNumOld in oldProductSetSeqNums)
                                    {
                                        if (!this.ProductSets.Contains(seqNumOld))
                                        {
                                            opResponse.AddResults(Model.Common.ProductGroupXREF.RemoveProduct(seqNumOld, this.SeqNum));
                                        }
                                    }
                                }
                            }
                        }

                        if (!opResponse.IsError)
                        {
                            // The note is saved last, and only when comments were loaded.
                            if (this.Note != null)
                            {
                                opResponse.AddResults(this.Note.Save(false));
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Any exception is logged and recorded as an error result, which makes the
                        // finally block roll back.
                        LOG.Error(e, "Save Product");
                        opResponse.AddResult("Save", e);
                    }
                    finally
                    {
                        // Commit or rollback depends only on whether the result holds an error,
                        // which covers failed saves and caught exceptions alike.
                        if (!opResponse.IsError)
                        {
                            DbLogon.Commit(command);
                        }
                        else
                        {
                            DbLogon.RollBack(command);
                        }
                    }
                }
            }
            return opResponse;
        }

        /// <summary>
        /// Removes the product and its dependent rows in one transaction after optional validation.
        /// Inventory rows are unlinked for eligible products, then cross references, costs and
        /// tiered costs are deleted, and finally the roll, additional and price list rows in that
        /// order, each only if nothing before it failed.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList opResponse = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            if (!skipValidation)
            {
                Zenlavo.Model.Validation.IDataValidator validator = this.GetDataValidator();
                opResponse.Validation = validator.Validate(ModelOperation.Delete);
            }
            if (!opResponse.IsError)
            {
                using (SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    DbLogon.BeginTransation(command);
                    try
                    {
                        // Delete Inventory
                        if (this.EntryTypeFlag == EntryTypeFlag.ZENLAVOCreated && (InventoryType == Model.Flags.InventoryType.Item || InventoryType == Model.Flags.InventoryType.Roll))
                        {
                            // For items and rolls whose entry type is ZENLAVOCreated, the
                            // inventory rows are not deleted but unlinked: their product and color
                            // sequence numbers are set to 0, so the inventory outlives the
                            // product.
                            if (InventoryType == Model.Flags.InventoryType.Item)
                            {
                                command.CommandText = "Update ItemInventory Set PriceListSeqNum = 0, ColorSeqNum = 0 Where PriceListSeqNum = @PLSeqNum";
                            }
                            else
                            {
                                command.CommandText = "Update RollInventory Set PriceListSeqNum = 0, ColorSeqNum = 0 Where PriceListSeqNum = @PLSeqNum";
                            }
                            // The update runs on the command the transaction was begun on, so it
                            // rolls back with the rest on failure.
                            SqlHelper.AddWithValue(command, "@PLSeqNum", this.SeqNum);
                            command.ExecuteNonQuery();
                        }
                        foreach (Zenlavo.Model.Common.SampleXRef sampleXR in this._sampleXRefs)
                        {
                            opResponse.AddResults(sampleXR.Delete(true));
                        }
                        foreach (Zenlavo.Model.Common.BackXRef backXR in this._backXRefs)
                        {
                            opResponse.AddResults(backXR.Delete(true));
                        }
                        // Each cost and tiered cost is relinked to this sequence number before its
                        // delete.
                        foreach (Zenlavo.Model.Common.ProdCost costProdCost in this._prodCost)
                        {
                            costProdCost.PriceListSeqNum = this.SeqNum;
                            opResponse.AddResults(costProdCost.Delete(true));
                        }
                        foreach (Zenlavo.Model.Common.TieredCost tieredCost in this._tieredCosts)
                        {
                            tieredCost.PriceListSeqNum = this.SeqNum;
                            opResponse.AddResults(tieredCost.Delete(true));
                        }
                        foreach (Zenlavo.Model.Common.TieredCost tieredCost in this._notToExceeds)
                        {
                            tieredCost.PriceListSeqNum = this.SeqNum;
                            opResponse.AddResults(tieredCost.Delete(true));
                        }
                        // The child deletes above run even when one fails; the three main rows are
                        // deleted only while the result holds no error, ending with the price list
                        // row.
                        if (!opResponse.IsError)
                        {
                            opResponse.AddResults(this._rollAdd.Delete(true));
                            if (!opResponse.IsError)
                            {
                                opResponse.AddResults(this._prodAdd.Delete(true));
                                if (!opResponse.IsError)
                                {
                                    opResponse.AddResults(this._priceList.Delete(true));
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LOG.Error(e, "Delete Product");
                        opResponse.AddResult("Delete", e);
                    }
                    finally
                    {
                        if (!opResponse.IsError)
                        {
                            DbLogon.Commit(command);
                        }
                        else
                        {
                            DbLogon.RollBack(command);
                        }
                    }
                }
            }
            return opResponse;
        }

        /// <summary>
        /// Deletes many price list rows with one statement. Only rows for which the database
        /// function ProductDeleteOk returns 1 are removed, the rest stay without an error, and any
        /// exception becomes an error result.
        /// </summary>
        public static OperationResponseList Delete(List<int> seqNums)
        {
            OperationResponseList opResponse = new OperationResponseList(ModelOperation.Delete, false, "PriceList");
            try
            {

                using (SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    command.CommandText =
                        " Delete From "
                        + " Pricelist "
                        + " Where "
                        + " PriceList.Seqnum in @ListOfSeqnums "
                        + " AND "
                        + " Pricelist.Seqnum in "
                        + " ( "
                        + " Select Pricelist.SeqNum "
                        + " FROM dbo.PriceList with(noLock) "
                        + " Left Outer Join dbo.ProdAdd with(noLock) ON Pricelist.SeqNum = ProdAdd.PriceListSeqNum "
                        + " Left Outer Join dbo.RollAdd with(noLock) ON Pricelist.SeqNum = RollAdd.PriceListSeqNum "
                        + " LEFT OUTER JOIN dbo.PriceEC with(noLock) ON PriceEC.PricelistSeqnum = Pricelist.Seqnum "
                        + " ) "
                        + " AND [dbo].[ProductDeleteOk](Pricelist.Seqnum) = 1 ";
                    // The sequence numbers are written inline into the statement as a
                    // comma-delimited set in place of @ListOfSeqnums.
                    SqlHelper.InlineAddCommaDelimitedList(command, "@ListOfSeqnums", seqNums);
                    // Large lists can take a while, so the statement gets 90 seconds instead of
                    // the command's default timeout.
                    command.CommandTimeout = 90;
                    // The helper's response, including any database error, is recorded under
                    // "Delete".
                    SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(command);
                    opResponse.AddResult("Delete", sqlResponse);
                }
            }
            catch (Exception e)
            {
                opResponse.AddResult("Delete", e);
            }
            return opResponse;
        }
        #endregion  .  Public Static  Methods - Save/Delete  .

        #region .  Public Instance Methods  .
        /// <summary>
        /// The private style names the product; a missing price list row gives "".
        /// </summary>
        public override string ToString()
        {
            if (this.PriceList != null)
            {
                return this.PriceList.Private_Style;
            }
            return "";
        }
        #endregion

        #region .  Public Static Methods - Duplicate Product  .
        /// <summary>
        /// Returns an unsaved copy of a stored product: it is loaded in full and the sequence
        /// numbers of the price list, additional, e-commerce, roll and sale rows are cleared, so
        /// none of them points at the source rows. The sequence number must exist, since Get
        /// returns null for an unknown one and the next line reads it.
        /// </summary>
        public static Product Duplicate(int inPricelistSeqNum, bool withColors, bool withCost)
        {
            Product product = Product.Get(inPricelistSeqNum);
            product.SeqNum = 0;
            product._prodAdd.SeqNum = 0;
            product._prodAdd.PriceListSeqNum = 0;
            product._priceEc.SeqNum = 0;
            product._priceEc.PriceListSeqNum = 0;
            product._rollAdd.SeqNum = 0;
            product._rollAdd.PriceListSeqNum = 0;
            product._prodOnSale.SeqNum = 0;
            product._prodOnSale.PriceListSeqNum = 0;
            if (withColors)
            {
                // Colors are copied through Color.Duplicate, or emptied when withColors is false.
                product.Colors = Color.Duplicate(product.Colors, 0);
            }
            else
            {
                product.Colors.Clear();
            }
            // With withCost the loaded records, already marked by Get's active cost step, keep
            // their values but lose their keys and product link; otherwise the list is emptied.
            if (withCost)
            {
                foreach (Zenlavo.Model.Common.ProdCost prodCost in product.ProdCosts)
                {
                    prodCost.SeqNum = 0;
                    prodCost.PriceListSeqNum = 0;
                }
            }
            else
            {
                product.ProdCosts.Clear();
            }
            return product;
        } 
        #endregion

        #region .  Public Static Methods  .
        /// <summary>
        /// Reads the freight factor straight from the price list table; a missing row or any
        /// exception yields 0.
        /// </summary>
        public static double GetFreightFactor(int seqnum)
        {
            double freightFactor = 0;

            try
            {
                using (System.Data.SqlClient.SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    command.CommandText = "SELECT [Freight_Factor] FROM [dbo].[PriceList] WITH(NOLOCK) WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", seqnum);
                    freightFactor = SqlHelper.ExecuteScalar<double>(command, 0.0);
                }
            }
            catch (Exception)
            {
                freightFactor = 0;
            }

            return freightFactor;
        }

        /// <summary>
        /// True when a price list row with this sequence number exists; errors are logged and give
        /// false.
        /// </summary>
        public static bool Exists(int inPriceListSeqNum)
        {
            bool foundBy = false;
            try
            {
                using (System.Data.SqlClient.SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    command.CommandText = "Select Count(*) From Pricelist with (NoLock) where [SeqNum] = @PriceListSeqNum";
                    SqlHelper.AddWithValue(command, "@PriceListSeqNum", inPriceListSeqNum);
                    if (SqlHelper.ExecuteScalar<int>(command, 0) > 0)
                    {
                        foundBy = true;
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                foundBy = false;
            }

            return foundBy;
        }

        /// <summary>
        /// Reads the ProdAdd Status column: 0 counts as active and anything else as inactive, while
        /// an exception is logged and gives false. CreateProduct writes 0 for new products when
        /// ZenlavoCreatedActiveStatus is on.
        /// </summary>
        public static bool IsActive(int inPriceListSeqNum)
        {
            bool isActive = false;
            try
            {
                using (System.Data.SqlClient.SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    command.CommandText = "Select [Status] From ProdAdd with (NoLock) where [PriceListSeqNum] = @PriceListSeqNum";
                    SqlHelper.AddWithValue(command, "@PriceListSeqNum", inPriceListSeqNum);
                    if (SqlHelper.ExecuteScalar<int>(command, 0) == 0)
                    {
                        isActive = true;
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                isActive = false;
            }

            return isActive;
        }

        /// <summary>
        /// Maps the stored Pr_Code the same way the InventoryType property does; an empty code or
        /// an exception gives Unknown.
        /// </summary>
        public static Zenlavo.Model.Flags.InventoryType GetInventoryType(int inPriceListSeqNum)
        {
            Zenlavo.Model.Flags.InventoryType invType = Zenlavo.Model.Flags.InventoryType.Unknown;
            try
            {
                using (System.Data.SqlClient.SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    command.CommandText = "Select Pr_Code From Pricelist with (NoLock) where [SeqNum] = @PriceListSeqNum";
                    SqlHelper.AddWithValue(command, "@PriceListSeqNum", inPriceListSeqNum);
                    string prCode = SqlHelper.ExecuteScalar<string>(command, "");
                    if (prCode != "")
                    {
                        invType = Zenlavo.Model.Common.ProdCode.InvType(prCode);
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                invType = Zenlavo.Model.Flags.InventoryType.Unknown;
            }

            return invType;
        }

        /// <summary>
        /// Reads the raw EntryType byte and maps it through EntryTypeHelper; an exception gives
        /// Manual.
        /// </summary>
        public static Zenlavo.Model.Flags.EntryTypeFlag GetEntryType(int inPriceListSeqNum)
        {
            Zenlavo.Model.Flags.EntryTypeFlag prodEntryType = EntryTypeFlag.Manual;
            try
            {
                using (System.Data.SqlClient.SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    command.CommandText = "Select EntryType From ProdAdd with (NoLock) where [PriceListSeqNum] = @PriceListSeqNum";
                    SqlHelper.AddWithValue(command, "@PriceListSeqNum", inPriceListSeqNum);
                    prodEntryType = EntryTypeHelper.Get(SqlHelper.ExecuteScalar<byte>(command, 0));
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                prodEntryType = EntryTypeFlag.Manual;
            }
            return prodEntryType;
        }

        /// <summary>
        /// True when the available-inventory view has any row for this product. This lookup has no
        /// try/catch, so database errors reach the caller.
        /// </summary>
        public static bool HasInventory(int inPriceListSeqNum)
        {
            bool foundOne = false;

            using (SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
            {
                command.CommandText =
                    " Select Count(*) "
                    + " From [dbo].[Inventory_AvailableInventorySeqNum] with (NoLock) "
                    + " Where  "
                    + " PriceListSeqNum = @SeqNum ";
                SqlHelper.AddWithValue(command, "@SeqNum", inPriceListSeqNum);
                if (SqlHelper.ExecuteScalar<Int32>(command, 0) > 0)
                {
                    foundOne = true;
                }
            }

            return foundOne;
        }

        /// <summary>
        /// Removes null entries in place and returns the same list. Nulls are gathered first and
        /// removed afterwards, because removing from a List while enumerating it throws.
        /// </summary>
        public static List<Product> ValidProducts(List<Product> products)
        {
            List<Product> removeList = new List<Product>();
            foreach (Product product in products)
            {
                if (product == null)
                {
                    removeList.Add(product);
                }
            }
            foreach (Product product in removeList)
            {
                products.Remove(product);
            }
            return products;
        }
        #endregion

        #region .  Public Methods  .
        /// <summary>
        /// Finds the first color whose description equals the text, ignoring case under ordinal
        /// rules; null when none matches.
        /// </summary>
        public Color GetColor(string color)
        {
            Color colorToReturn = null;
            foreach (Color prodColor in this.Colors)
            {
                if (prodColor.ColorDescription.Equals(color, StringComparison.OrdinalIgnoreCase))
                {
                    colorToReturn = prodColor;
                    break;
                }
            }
            return colorToReturn;
        }

        /// <summary>
        /// Finds the first color with this color sequence number; null when none matches.
        /// </summary>
        public Color GetColor(int colorSeqNum)
        {
            Color colorToReturn = null;
            foreach (Color prodColor in this.Colors)
            {
                if (prodColor.ColorSeqNum == colorSeqNum)
                {
                    colorToReturn = prodColor;
                    break;
                }
            }
            return colorToReturn;
        }
        #endregion

        #region .  Private Methods  .
        /// <summary>
        /// Prepares the rows before validation and saving. For a stored product with changes it
        /// stamps price history; for every product it fills blank names from related ones; for a
        /// stored product it reverts fields the editing source may not change. It then filters or
        /// refreshes tiered costs, turns changed header costs into cost records and fills defaults
        /// on new colors.
        /// </summary>
        protected void PreSave()
        {
            // History is stamped only for a stored product whose rows differ from the snapshot; a
            // new product skips the whole block.
            if (this.HasChangedExisting && this.ExistsInDatabase)
            {
                // ProdType is reverted so a product code edit does not rewrite the stored type
                // string; the roll/other split near the end of this method reads ProdType and so
                // follows the stored type.
                this._priceList.RevertValue("ProdType");
                // Update Trans Date
                this.TransDate = new Date(DateTime.Now);
                // With measuring on and the status Cached, the raw MeasureProduct column is set to
                // the byte MeasureStatusHelper gives for Update.
                if (this.MeasureStatusFlag == MeasureStatusFlag.Cached && this.MeasureProductFlag == MeasureProductFlag.Yes)
                {
                    this._priceList.MeasureProduct = Zenlavo.Model.Flags.MeasureStatusHelper.Get(Model.Flags.MeasureStatusFlag.Update);
                }

                // Non-roll products keep the cut price equal to the roll (unit) price.
                if (this.InventoryType != InventoryType.Roll)
                {
                    this.Cut_Price = this.Roll_Price;
                }

                // Last Roll Cost Used, Last Cut Cost Used, Old Cut/Roll Cost History
                double oldRollCost = this._priceList.GetBackingFieldValue<double>("Roll_Price", 0.0);
                // The edited roll cost is compared with the value from GetBackingFieldValue, and a
                // change is recorded as OldRollCost only when the old value was non-zero; e.g. 0
                // to 8.25 records nothing, 8.25 to 9.00 records 8.25.
                if (this.Roll_Price != oldRollCost)
                {
                    if (oldRollCost != 0.0)
                    {
                        this.OldRollCost = oldRollCost;
                    }
                }

                // The cut cost follows the same rule into OldCutCost.
                double oldCutCost = this._priceList.GetBackingFieldValue<double>("Cut_Price", 0.0);
                if (this.Cut_Price != oldCutCost)
                {
                    if (oldCutCost != 0.0)
                    {
                        this.OldCutCost = oldCutCost;
                    }
                }

                // Last Price Change, Old Price History
                {
                    // Each of the twelve prices is checked the same way: if it differs from its
                    // stored value, its change date is set to now and the stored value is kept as
                    // its old price. Example: Price3 stored at 10.00 and edited to 11.50 gives
                    // LastPriceChangePrice3 = now and OldPrice3 = 10.00.
                    bool wasChanged = false;
                    if (this.Price1 != this._priceList.GetBackingFieldValue<double>("Price1", 0.0))
                    {
                        this.LastPriceChangePrice1 = DateTime.Now;
                        this.OldPrice1 = this._priceList.GetBackingFieldValue<double>("Price1", 0.0);
                        wasChanged = true;
                    }
                    if (this.Price2 != this._priceList.GetBackingFieldValue<double>("Price2", 0.0))
                    {
                        this.LastPriceChangePrice2 = DateTime.Now;
                        this.OldPrice2 = this._priceList.GetBackingFieldValue<double>("Price2", 0.0);
                        wasChanged = true;
                    }
                    if (this.Price3 != this._priceList.GetBackingFieldValue<double>("Price3", 0.0))
                    {
                        this.LastPriceChangePrice3 = DateTime.Now;
                        this.OldPrice3 = this._priceList.GetBackingFieldValue<double>("Price3", 0.0);
                        wasChanged = true;
                    }
                    if (this.Price4 != this._priceList.GetBackingFieldValue<double>("Price4", 0.0))
                    {
                        this.LastPriceChangePrice4 = DateTime.Now;
                        this.OldPrice4 = this._priceList.GetBackingFieldValue<double>("Price4", 0.0);
                        wasChanged = true;
                    }
                    if (this.Price5 != this._priceList.GetBackingFieldValue<double>("Price5", 0.0))
                    {
                        this.LastPriceChangePrice5 = DateTime.Now;
                        this.OldPrice5 = this._priceList.GetBackingFieldValue<double>("Price5", 0.0);
                        wasChanged = true;
                    }
                    if (this.Price6 != this._priceList.GetBackingFieldValue<double>("Price6", 0.0))
                    {
                        this.LastPriceChangePrice6 = DateTime.Now;
                        this.OldPrice6 = this._priceList.GetBackingFieldValue<double>("Price6", 0.0);
                        wasChanged = true;
                    }
                    if (this.Price7 != this._priceList.GetBackingFieldValue<double>("Price7", 0.0))
                    {
                        this.LastPriceChangePrice7 = DateTime.Now;
                        this.OldPrice7 = this._priceList.GetBackingFieldValue<double>("Price7", 0.0);
                        wasChanged = true;
                    }
                    if (this.Price8 != this._priceList.GetBackingFieldValue<double>("Price8", 0.0))
                    {
                        this.LastPriceChangePrice8 = DateTime.Now;
                        this.OldPrice8 = this._priceList.GetBackingFieldValue<double>("Price8", 0.0);
                        wasChanged = true;
                    }
                    if (this.Price9 != this._priceList.GetBackingFieldValue<double>("Price9", 0.0))
                    {
                        this.LastPriceChangePrice9 = DateTime.Now;
                        this.OldPrice9 = this._priceList.GetBackingFieldValue<double>("Price9", 0.0);
                        wasChanged = true;
                    }
                    if (this.Price10 != this._priceList.GetBackingFieldValue<double>("Price10", 0.0))
                    {
                        this.LastPriceChangePrice10 = DateTime.Now;
                        this.OldPrice10 = this._priceList.GetBackingFieldValue<double>("Price10", 0.0);
                        wasChanged = true;
                    }
                    if (this.Price11 != this._priceList.GetBackingFieldValue<double>("Price11", 0.0))
                    {
                        this.LastPriceChangePrice11 = DateTime.Now;
                        this.OldPrice11 = this._priceList.GetBackingFieldValue<double>("Price11", 0.0);
                        wasChanged = true;
                    }
                    if (this.Price12 != this._priceList.GetBackingFieldValue<double>("Price12", 0.0))
                    {
                        this.LastPriceChangePrice12 = DateTime.Now;
                        this.OldPrice12 = this._priceList.GetBackingFieldValue<double>("Price12", 0.0);
                        wasChanged = true;
                    }
                    // MSRP gets its own change date and old value but does not set wasChanged, so
                    // an MSRP-only edit leaves the pricing date and last costs as they were.
                    if (this.MSRP != this._priceList.GetBackingFieldValue<double>("MSRP", 0.0))
                    {
                        this.LastPriceChangeSRP = DateTime.Now;
                        this.OldPriceSRP = this._priceList.GetBackingFieldValue<double>("MSRP", 0.0);
                    }
                    // When any numbered price changed, LastPricingDate gets a new default Date and
                    // the old roll and cut costs read above become the last costs used.
                    if (wasChanged)
                    {
                        this.LastPricingDate = new Zenlavo.Model.Types.Date();
                        this.LastRollCostUsed = oldRollCost;
                        this.LastCostUsed = oldCutCost;
                    }
                }
            }
            // These defaults apply to new and stored products alike: a blank manufacturer takes
            // the supplier, a blank supplier style takes the private style, and a blank collection
            // takes the private collection. Blank means null or empty, so whitespace counts as
            // filled.
            if (this.Supplier != "" && this.Supplier != null)
            {
                if (this.Manufacturer == "" || this.Manufacturer == null)
                {
                    this.Manufacturer = this.Supplier;
                }
            }
            if (this.Private_Style != "" && this.Private_Style != null)
            {
                if (this.Supplier_Style == "" || this.Supplier_Style == null)
                {
                    this.Supplier_Style = this.Private_Style;
                }
            }
            if (this.PrivCollection != "" && this.PrivCollection != null)
            {
                if (this.Collection == "" || this.Collection == null)
                {
                    this.Collection = this.PrivCollection;
                }
            }
            // The rest of the revert rules apply only to stored products, since they read and
            // restore stored values.
            if (this.ExistsInDatabase)
            {
                // The stored entry type comes from GetBackingFieldValue with fallback byte 1,
                // mapped to a flag.
                Zenlavo.Model.Flags.EntryTypeFlag oldEntryType = EntryTypeHelper.Get(this._prodAdd.GetBackingFieldValue<byte>("EntryType", 1));
                // Remove/add Ec or Gateway assigned colors
                if (this.EditByEntryType != EntryTypeFlag.ECommerce && this.EditByEntryType != EntryTypeFlag.Gateway)
                {
                    // A manual edit of a product fed by e-commerce or gateway passes its colors
                    // through RemoveAddsFromGatewayECommerce before saving.
                    if (oldEntryType == EntryTypeFlag.ECommerce || oldEntryType == EntryTypeFlag.Gateway)
                    {
                        this.Colors = Color.RemoveAddsFromGatewayECommerce(this.Colors);
                    }
                }
                // A product fed by e-commerce or gateway cannot be switched to another entry type
                // here; such a change is reverted.
                if (oldEntryType == EntryTypeFlag.ECommerce || oldEntryType == EntryTypeFlag.Gateway)
                {
                    if (this.EntryTypeFlag != EntryTypeFlag.ECommerce && this.EntryTypeFlag != EntryTypeFlag.Gateway)
                    {
                        this._prodAdd.RevertValue("EntryType");
                    }
                }
                //ECommerce/Gateway
                if (this.EditByEntryType != EntryTypeFlag.Gateway ||
                    (this.EditByEntryType == EntryTypeFlag.Gateway &&
                    !String.IsNullOrWhiteSpace(this._priceEc.GetBackingFieldValue<string>("SenderID", ""))))
                {
                    // Sender ID and account number are reverted on every edit except a gateway
                    // edit where the stored sender ID is blank, so only a gateway edit can set
                    // them, and only while none is stored.
                    this._priceEc.RevertValue("SenderID");
                    this._priceEc.RevertValue("AcctNum");
                }
                // Outside gateway edits, a stored non-blank e-commerce product ID cannot change,
                // and the size ID is held with it.
                if (this.EditByEntryType != EntryTypeFlag.Gateway)
                {
                    if (!String.IsNullOrWhiteSpace(this._priceList.GetBackingFieldValue<string>("ECProductID", "")))
                    {
                        this._priceList.RevertValue("ECProductID");
                        this._priceList.RevertValue("EcSizeID");
                    }
                }
                // For a product fed by e-commerce or gateway but edited manually, the feed's
                // fields keep their stored values: supplier style, style number, units, FOB point,
                // sizes, adhesive and seam sealer. Private style, numbers, quality and weights are
                // also kept for gateway products or products with an e-commerce ID, and item
                // length and buy conversion only for items.
                if (this.EntryTypeFlag == EntryTypeFlag.ECommerce || this.EntryTypeFlag == EntryTypeFlag.Gateway)
                {
                    if (this.EditByEntryType != EntryTypeFlag.ECommerce && this.EditByEntryType != EntryTypeFlag.Gateway)
                    {
                        this._priceList.RevertValue("Supplier_Style");
                        this._priceList.RevertValue("StyleNum");
                        if (this.EntryTypeFlag == EntryTypeFlag.Gateway || this.ECProductID != "")
                        {
                            this._priceList.RevertValue("Private_Style");
                            this._priceList.RevertValue("PrivStyleNum");
                            this._priceList.RevertValue("Quality");
                            this._priceList.RevertValue("PileHeight");
                            this._priceList.RevertValue("Weight");
                        }
                        this._priceList.RevertValue("Units");
                        this._prodAdd.RevertValue("FOBPoint");
                        if (this.InventoryType == Model.Flags.InventoryType.Item)
                        {
                            this._priceList.RevertValue("ItemLength");
                            this._prodAdd.RevertValue("BuyConversion");
                        }
                        this._priceList.RevertValue("ItemWidth");
                        this._rollAdd.RevertValue("RollLength");
                        this._rollAdd.RevertValue("RollWidth");
                        this._priceList.RevertValue("AdhesiveType");
                        this._priceList.RevertValue("SeamSealer");
                    }
                }
                // Settings object consulted below for which fields an e-commerce update may
                // change.
                Zenlavo.Settings.ECSettings eCSettings = new ECSettings(null);
                // E-commerce product edited by the e-commerce feed: manufacturer, collection,
                // supplier, backing, product code and sell unit change only when the matching
                // setting allows; private naming fields, FOB point, user label, fiber
                // manufacturer, quality and all twelve prices plus MSRP are always kept.
                if (this.EntryTypeFlag == EntryTypeFlag.ECommerce && this.EditByEntryType == EntryTypeFlag.ECommerce)
                {
                    if (!eCSettings.UpdateManufacturer)
                    {
                        this._priceList.RevertValue("Manufacturer");
                    }
                    if (!eCSettings.UpdateCollection)
                    {
                        this._prodAdd.RevertValue("Collection");
                    }
                    if (!eCSettings.UpdateSupplier)
                    {
                        this._priceList.RevertValue("Supplier");
                    }
                    // With an e-commerce product ID present, style identity, fiber type and style
                    // type are always kept; without one, fiber type and style type follow the
                    // UpdateFiber and UpdateStyleType settings.
                    if (this.ECProductID.TrimEnd() != "")
                    {
                        this._priceList.RevertValue("Supplier_Style");
                        this._priceList.RevertValue("StyleNum");
                        this._priceList.RevertValue("FiberType");
                        this._priceList.RevertValue("StyleType");
                    }
                    else
                    {
                        if (!eCSettings.UpdateFiber)
                        {
                            this._priceList.RevertValue("FiberType");
                        }
                        if (!eCSettings.UpdateStyleType)
                        {
                            this._priceList.RevertValue("StyleType");
                        }
                    }
                    this._priceList.RevertValue("PrivLabelCo");
                    this._priceList.RevertValue("Private_Style");
                    this._priceList.RevertValue("PrivStyleNum");
                    this._prodAdd.RevertValue("FOBPoint");
                    this._priceList.RevertValue("FreeText_");
                    this._priceList.RevertValue("FiberManf");
                    this._priceList.RevertValue("Quality");
                    if (!eCSettings.UpdateBacking)
                    {
                        this._rollAdd.RevertValue("Backing");
                    }
                    if (!eCSettings.UpdateProductCode)
                    {
                        this._priceList.RevertValue("Pr_Code");
                    }
                    if (!eCSettings.CopyBuyToSellQuantity)
                    {
                        this._prodAdd.RevertValue("SellUnit");
                    }
                    this._priceList.RevertValue("Price1");
                    this._priceList.RevertValue("Price2");
                    this._priceList.RevertValue("Price3");
                    this._priceList.RevertValue("Price4");
                    this._priceList.RevertValue("Price5");
                    this._priceList.RevertValue("Price6");
                    this._priceList.RevertValue("Price7");
                    this._priceList.RevertValue("Price8");
                    this._priceList.RevertValue("Price9");
                    this._priceList.RevertValue("Price10");
                    this._priceList.RevertValue("Price11");
                    this._priceList.RevertValue("Price12");
                    this._priceList.RevertValue("MSRP");                                        
                }
                else if (this.EntryTypeFlag == EntryTypeFlag.ECommerce && this.EditByEntryType == EntryTypeFlag.Gateway)
                {
                    // E-commerce product edited by the gateway feed: naming, product code,
                    // backing, FOB point, buy and sell units, weight, user label, sizes and cancel
                    // date keep their stored values.
                    this._priceList.RevertValue("Manufacturer");
                    this._prodAdd.RevertValue("Collection");
                    this._priceList.RevertValue("Supplier");
                    this._priceList.RevertValue("PrivLabelCo");
                    this._priceList.RevertValue("StyleType");
                    this._priceList.RevertValue("Pr_Code");
                    this._rollAdd.RevertValue("Backing");
                    this._prodAdd.RevertValue("FOBPoint");
                    this._priceList.RevertValue("Pr_Code");
                    this._prodAdd.RevertValue("BuyUnit");
                    this._prodAdd.RevertValue("SellUnit");
                    this._rollAdd.RevertValue("Weight");
                    this._priceList.RevertValue("FreeText_");
                    this._priceList.RevertValue("ItemLength");
                    this._priceList.RevertValue("ItemWidth");
                    this._rollAdd.RevertValue("RollLength");
                    this._rollAdd.RevertValue("RollWidth");
                    this._prodAdd.RevertValue("CancelDate");
                }
                else if (this.EntryTypeFlag == EntryTypeFlag.Gateway && this.EditByEntryType == EntryTypeFlag.ECommerce)
                {
                }
                else if (this.EntryTypeFlag == EntryTypeFlag.Gateway && this.EditByEntryType == EntryTypeFlag.Gateway)
                {
                    // Gateway product edited by the gateway feed: manufacturer, supplier, style
                    // type, product code and user label are kept.
                    this._priceList.RevertValue("Manufacturer");
                    this._priceList.RevertValue("Supplier");
                    this._priceList.RevertValue("StyleType");
                    this._priceList.RevertValue("Pr_Code");
                    this._priceList.RevertValue("FreeText_");
                }
            }
            else
            {
                // A new e-commerce product passes its sender ID to every color before the colors
                // are validated and saved.
                if (this.EntryTypeFlag == EntryTypeFlag.ECommerce)
                {
                    foreach (Color color in this._colors)
                    {
                        color.SenderID = this.SenderID;
                    }
                }
            }
            if (this.ExistsInDatabase)
            {
                // Stored product: tiered costs the current editor does not own are refreshed,
                // discarding edits to them. A gateway edit refreshes every non-gateway tier, an
                // e-commerce edit every non-e-commerce tier, and any other edit every non-manual
                // tier.
                if (this.TieredCosts.Count > 0)
                {
                    foreach (Zenlavo.Model.Common.TieredCost tieredCost in this.TieredCosts)
                    {
                        if (this.EditByEntryType == EntryTypeFlag.Gateway && tieredCost.TieredCostTypeFlag != TieredCostTypeFlag.Gateway)
                        {
                            tieredCost.Refresh();
                        }
                        if (this.EditByEntryType == EntryTypeFlag.ECommerce && tieredCost.TieredCostTypeFlag != TieredCostTypeFlag.ECommerce)
                        {
                            tieredCost.Refresh();
                        }
                        else if (this.EditByEntryType != EntryTypeFlag.ECommerce && this.EditByEntryType != EntryTypeFlag.Gateway && tieredCost.TieredCostTypeFlag != TieredCostTypeFlag.Manual)
                        {
                            tieredCost.Refresh();
                        }
                    }
                }
            }
            else
            {
                // New product: the list is cut to the tiers the editor owns. The three nested
                // tests come to this: a gateway editor keeps gateway tiers, an e-commerce editor
                // keeps e-commerce tiers and any other editor keeps manual tiers; a manual edit
                // with a manual and a gateway tier keeps only the manual one.
                if (this.TieredCosts.Count > 0)
                {
                    List<Zenlavo.Model.Common.TieredCost> newList = new List<Model.Common.TieredCost>();
                    foreach (Zenlavo.Model.Common.TieredCost tieredCost in this.TieredCosts)
                    {
                        if (tieredCost.TieredCostTypeFlag == TieredCostTypeFlag.Gateway || this.EditByEntryType != EntryTypeFlag.Gateway)
                        {
                            if (tieredCost.TieredCostTypeFlag == TieredCostTypeFlag.ECommerce || this.EditByEntryType != EntryTypeFlag.ECommerce)
                            {
                                if (tieredCost.TieredCostTypeFlag == TieredCostTypeFlag.Manual || this.EditByEntryType == EntryTypeFlag.ECommerce || this.EditByEntryType == EntryTypeFlag.Gateway)
                                {
                                    newList.Add(tieredCost);
                                }
                            }
                        }
                    }
                    this.TieredCosts = newList;
                }
            }
            // Adjust pricing for buy/sell conversions - the NEW will be correct per ui, so adjust the old
            if (Model.Flags.InventoryTypeHelper.ToInvType(this._priceList.ProdType) == Model.Flags.InventoryType.Roll)
            {
                // The stored cost is converted to display units and back; if the header holds the
                // stored value or that round-tripped value it counts as unchanged and the exact
                // stored value is put back, so display rounding creates no cost change. For
                // instance, if 10.333 came back as 10.33 and the header shows 10.33, Roll_Price
                // returns to 10.333.
                double oldRollCost = this._priceList.GetBackingFieldValue<double>("Roll_Price", 0.0);
                double oldRollCostAdjusted = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(this.Pr_Code, oldRollCost);
                oldRollCostAdjusted = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(this.Pr_Code, oldRollCostAdjusted);
                if (this.Roll_Price == oldRollCostAdjusted || this.Roll_Price == oldRollCost)
                {
                    this.Roll_Price = oldRollCost;
                }
                else
                {
                    // Otherwise the edited header cost becomes a new manual cost record of type
                    // Roll; a null return means an identical unsaved record is already listed.
                    Zenlavo.Model.Common.ProdCost newProdCost = NewProdCostFromHeaderChange(this._prodCost, this.Roll_Price, CostTypeFlag.Roll);
                    if (newProdCost != null)
                    {
                        this._prodCost.Add(newProdCost);
                    }
                }

                // The cut cost gets the same test, and a changed cut cost becomes a record of type
                // Cut.
                double oldCutCost = this._priceList.GetBackingFieldValue<double>("Cut_Price", 0.0);
                double oldCutCostAdjusted = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(this.Pr_Code, oldCutCost);
                oldCutCostAdjusted = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(this.Pr_Code, oldCutCostAdjusted);
                if (this.Cut_Price == oldCutCostAdjusted || this.Cut_Price == oldCutCost)
                {
                    this.Cut_Price = oldCutCost;
                }
                else
                {
                    Zenlavo.Model.Common.ProdCost newProdCost = NewProdCostFromHeaderChange(this._prodCost, this.Cut_Price, CostTypeFlag.Cut);
                    if (newProdCost != null)
                    {
                        this._prodCost.Add(newProdCost);
                    }
                }
            }
            else
            {
                // Non-roll types test only the roll (unit) column.
                double oldRollCost = this._priceList.GetBackingFieldValue<double>("Roll_Price", 0.0);
                double oldRollCostAdjusted = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostToDisplay(this.Pr_Code, oldRollCost);
                oldRollCostAdjusted = Zenlavo.Utility.UnitQuantityConversionHelper.AdjustCostFromDisplay(this.Pr_Code, oldRollCostAdjusted);
                if (this.Roll_Price == oldRollCostAdjusted || this.Roll_Price == oldRollCost)
                {
                    this.Roll_Price = oldRollCost;
                }
                else
                {
                    // A changed unit cost becomes a new record of type Unit, unless an identical
                    // unsaved one is already listed.
                    Zenlavo.Model.Common.ProdCost newProdCost = NewProdCostFromHeaderChange(this._prodCost, this.Roll_Price, CostTypeFlag.Unit);
                    if (newProdCost != null)
                    {
                        this._prodCost.Add(newProdCost);
                    }
                }
            }
            
            // New colors get defaults: the gateway private flags are cleared unless the color is
            // edited as gateway, and a blank private color or private number takes the public
            // description or number.
            if (this.Colors != null)
            {
                foreach (Color color in this.Colors)
                {
                    if (!color.ExistsInDatabase)
                    {
                        if (color.EditByEntryType != EntryTypeFlag.Gateway)
                        {
                            color.GWPrivColorNum = false;
                            color.GWPrivColorDesc = false;
                        }

                        if (String.IsNullOrWhiteSpace(color.PrivateColor))
                        {
                            color.PrivateColor = color.ColorDescription;
                        }
                        if (String.IsNullOrWhiteSpace(color.PrivColorNum))
                        {
                            color.PrivColorNum = color.ColorNum;
                        }
                    }
                }
            }
        }
        #endregion

        #region .  Public Static Methods - ProductBreakOut  .
        /// <summary>
        /// Looks for an existing product, and color, matching inventory data. With a color sequence
        /// number it only confirms that this exact color row matches the code, style, supplier and
        /// color text; without one it scans every price list row with the same code, private style
        /// and supplier for a color of that name.
        /// </summary>
        public static Zenlavo.Model.Flags.ProductExistsResults CheckExists(string productCode,
            string supplier,
            string privateStyle,
            string color,
            int colorSeqNum,
            int priceListSeqNum)
        {
            Zenlavo.Model.Flags.ProductExistsResults productExists = new Zenlavo.Model.Flags.ProductExistsResults();
            int searchFlag = 0; // 0.Product not Found; 1.Color Record Seqnum and other parameters; 3.productCode, supplier, privateStyle, color.
            using (System.Data.SqlClient.SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
            {
                if (colorSeqNum > 0)
                {
                    searchFlag = 1;
                }
                else
                {
                    searchFlag = 3;
                }
                // Shared parameters are bound once on the command; each branch then sets its
                // statement and binds @P5 for the supplier.
                SqlHelper.AddWithValue(command, "@P1", colorSeqNum);
                SqlHelper.AddWithValue(command, "@P2", priceListSeqNum);
                SqlHelper.AddWithValue(command, "@P3", productCode);
                SqlHelper.AddWithValue(command, "@P4", privateStyle);
                SqlHelper.AddWithValue(command, "@P7", color);
                switch (searchFlag)
                {
                    case 1:
                        command.CommandText = "SELECT COUNT(*) FROM [dbo].[ColorDesc] A WITH(NOLOCK) JOIN [dbo].[PriceList] B WITH(NOLOCK) ON A.[SeqNum]=B.[SeqNum] WHERE A.[ColorSeqNum]=@P1 AND A.[PrivateColor]=@P7 AND B.[Pr_Code]=@P3 AND B.[Private_Style]=@P4";
                        command.CommandText += " AND B.Supplier=@P5 "; // Also filtered by supplier to guarantee not to find a duplicate.
                        SqlHelper.AddWithValue(command, "@P5", supplier);
                        // A zero count means no match; a match returns the caller's own price list
                        // and color numbers.
                        if (SqlHelper.ExecuteScalar<int>(command, 0) == 0)
                        {
                            productExists.ExistsFlag = Zenlavo.Model.Flags.ProductExistsFlag.NotFound;
                            break;// 1
                        }
                        else
                        {
                            productExists.ExistsFlag = Zenlavo.Model.Flags.ProductExistsFlag.ProductColorFound;
                            productExists.PricelistSeqnum = priceListSeqNum;
                            productExists.ColorSeqnum = colorSeqNum;
                            break;// 1
                        }
                    case 3:
                        //searching pr code, supplier, and private style and checking if in the two list is above.
                        command.CommandText = "SELECT B.[SeqNum] FROM [dbo].[PriceList] B WITH(NOLOCK) WHERE B.[Pr_Code]=@P3 AND B.[Private_Style]=@P4";
                        command.CommandText += " AND B.Supplier=@P5 "; // Also filtered by supplier to guarantee not to find a duplicate.
                        SqlHelper.AddWithValue(command, "@P5", supplier);
                        // Rows are scanned in query order. A product without the color is kept as
                        // ProductFound and the scan goes on; the first product with the color ends
                        // it. Example: rows 101 (no color) and 205 (color 88) give
                        // ProductColorFound for 205 and 88; with only 101, ProductFound for 101
                        // and color 0.
                        using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                using (System.Data.SqlClient.SqlCommand command2 = Zenlavo.Database.DbLogon.SqlCommand)
                                {
                                    command2.CommandText = "SELECT [ColorSeqNum] FROM [dbo].[ColorDesc] WITH(NOLOCK) WHERE [SeqNum]=@P6 AND [PrivateColor]=@P7";
                                    SqlHelper.AddWithValue(command2, "@P6", reader.GetInt32(0));
                                    SqlHelper.AddWithValue(command2, "@P7", color);
                                    // A result of 0 means the color name is absent on this
                                    // product.
                                    int colorNum = SqlHelper.ExecuteScalar<int>(command2, 0);
                                    if (colorNum == 0)
                                    {
                                        productExists.ExistsFlag = Zenlavo.Model.Flags.ProductExistsFlag.ProductFound;
                                        productExists.PricelistSeqnum = reader.GetInt32(0);
                                        productExists.ColorSeqnum = 0;
                                        // check for next match
                                    }
                                    else
                                    {
                                        productExists.ExistsFlag = Zenlavo.Model.Flags.ProductExistsFlag.ProductColorFound;
                                        productExists.PricelistSeqnum = reader.GetInt32(0);
                                        productExists.ColorSeqnum = colorNum;
                                        break; // while - found
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            return productExists;
        }

        /// <summary>
        /// Builds a product from one inventory row with SQL when CheckExists reported NotFound or
        /// ProductFound. The new price list row stores the inventory key in OldSeqNum, which the
        /// later inserts use to find it, and the new color stores it in OldColorSeqNum; both are
        /// reset to 0 at the end whatever the flag was. Returns whether a product was built, its
        /// sequence number and the new color's sequence number.
        /// </summary>
        public static Tuple<bool, int, int> CreateProduct(Zenlavo.Model.Flags.ProductExistsFlag productExists,
            string productCode,
            int rollItemSeqnum)
        {
            bool foundProductFound = false;
            int newPricelistSeqnum = 0;
            int colorSeqnum = 0;
            Zenlavo.Model.Flags.InventoryType prodType = Zenlavo.Model.Common.ProdCode.InvType(productCode);
            using (System.Data.SqlClient.SqlCommand command = DbLogon.SqlCommand)
            {
                if (productExists == Zenlavo.Model.Flags.ProductExistsFlag.NotFound || productExists == Zenlavo.Model.Flags.ProductExistsFlag.ProductFound)
                {
                    // Build Product Product
                    String storeCodeColumn = "";
                    // With store-specific pricing on, Store_Code is copied from the inventory
                    // row's Store column; otherwise the column is left out of both lists.
                    String storeCodeValue = "";
                    if (DbLogon.SystemConfiguration.ProductSettings.StoreSpecificPricing)
                    {
                        storeCodeColumn = ",Store_Code";
                        storeCodeValue = ",[Store]";
                    }
                    if (prodType == Zenlavo.Model.Flags.InventoryType.Item)
                    {
                        // Items copy supplier, style, units, sizes and prices from ItemInventory
                        // keyed by SystemRefNum; a blank private label company falls back to the
                        // supplier, and the gross cost fills both roll and cut price.
                        command.CommandText = "INSERT INTO [dbo].[PriceList] (Supplier,Supplier_Style,Private_Style,Pr_Code,StyleNum,Manufacturer,PrivLabelCo,Units,PrivStyleNum,ItemLength,ItemWidth,ProdType,Roll_Price,Cut_Price,Price1,OldSeqNum,TransDate" + storeCodeColumn + ") SELECT [Supplier],[Style],[Style],[Pr_Code],[Item_Num],[Manf],COALESCE(NULLIF([PrivLabelCo], ''),[Supplier]) AS PrivLabelCo,[Units],[Item_Num],[ItemLength],[ItemWidth],'I',[Grs_Cost],[Grs_Cost],[Unit_Price],[SystemRefNum],@P2" + storeCodeValue + " FROM [dbo].[ItemInventory] WITH(NOLOCK) WHERE [SystemRefNum]=@P1";
                    }
                    else
                    {
                        // Rolls read RollInventory by SeqNum; units come from the system's
                        // roll-good unit setting, and item length and width are written as empty
                        // strings.
                        command.CommandText = "INSERT INTO [dbo].[PriceList] (Supplier,Supplier_Style,Private_Style,Pr_Code,StyleNum,Manufacturer,PrivLabelCo,Units,PrivStyleNum,ItemLength,ItemWidth,ProdType,Roll_Price,Cut_Price, Price1,OldSeqNum,TransDate" + storeCodeColumn + ") SELECT [Supplier],[Style],[Style],[Pr_Code],[Style_Num],[Manf],COALESCE(NULLIF([PrivLabelCo],''),[Supplier]) AS PrivLabelCo,@P23,[Style_Num],@P24,@P24,'R',[Grs_Cost],[Grs_Cost],[Unit_Price],[SeqNum],@P2" + storeCodeValue + " FROM [dbo].[RollInventory] WITH(NOLOCK) WHERE [SeqNum]=@P1";
                    }
                    command.Parameters.AddWithValue("@P1", rollItemSeqnum);
                    command.Parameters.AddWithValue("@P2", Date.Now.ToString());
                    command.Parameters.AddWithValue("@P23", Zenlavo.Database.DbLogon.SystemConfiguration.CommonSettings.RollGoodUnits.ToZenlavoString());
                    command.Parameters.AddWithValue("@P24", "");
                    // The identity value of this insert is the new product's sequence number.
                    newPricelistSeqnum = SqlHelper.ExecuteInsertWithIdentity(command);
                    // Build Product Additional 2
                    if (prodType == Zenlavo.Model.Flags.InventoryType.Item)
                    {
                        // The roll row's width is the inventory roll's Width for roll products and
                        // 0 for items.
                        command.Parameters.AddWithValue("@P30", 0.0);
                    }
                    else
                    {
                        command.CommandText = "SELECT [Width] FROM [dbo].[RollInventory] WITH(NOLOCK) WHERE [SeqNum]=@P1";
                        command.Parameters.AddWithValue("@P30", SqlHelper.ExecuteScalar<double>(command, 0.0));
                    }
                    // Dependent rows find the new price list row by OldSeqNum equal to the
                    // inventory key rather than by the returned identity.
                    command.CommandText = "INSERT INTO [dbo].[RollAdd] ([PriceListSeqNum],[RollWidth]) SELECT B.[SeqNum],@P30 FROM [dbo].[PriceList] B WITH(NOLOCK) WHERE B.[OldSeqNum]=@P1";
                    SqlHelper.ExecuteInsert(command);
                    // Build Product Additional 1
                    command.CommandText = "INSERT INTO [dbo].[ProdAdd] ([PriceListSeqNum],[PrivStyleNum],[InputDate],[EntryType],[Status],[CancelDate]) SELECT [SeqNum],[StyleNum],@P2,7,@P31,@P32 FROM [dbo].[Pricelist] WITH(NOLOCK) WHERE [OldSeqNum]=@P1";
                    // With ZenlavoCreatedActiveStatus on, status is 0 and there is no cancel
                    // date. With it off, status is 1 and today is the cancel date.
                    command.Parameters.AddWithValue("@P31", Zenlavo.Database.DbLogon.SystemConfiguration.ProductSettings.ZenlavoCreatedActiveStatus ? 0 : 1);
                    command.Parameters.AddWithValue("@P32", Zenlavo.Database.DbLogon.SystemConfiguration.ProductSettings.ZenlavoCreatedActiveStatus ? "" : Date.Now.ToString());
                    SqlHelper.ExecuteInsert(command);
                    // Build EC
                    command.CommandText = "INSERT INTO [dbo].[PriceEC] (PriceListSeqNum) SELECT [SeqNum] FROM [dbo].[Pricelist] WITH(NoLock) WHERE [OldSeqNum]=@P1";
                    // A blank e-commerce row is linked to the new product.
                    SqlHelper.ExecuteInsert(command);
                    // Build Color Desc
                    if (prodType == Zenlavo.Model.Flags.InventoryType.Item)
                    {
                        // One color is made from the inventory row's Color text, used as both
                        // private and public description; its identity becomes the returned color
                        // number, and ColorAdd finds it by OldColorSeqNum and the product
                        // sequence.
                        command.CommandText = "INSERT INTO [dbo].[ColorDesc] ([PrivateColor],[ColorDesc],[SeqNum],[OldColorSeqNum]) SELECT A.[Color],A.[Color],B.[SeqNum],A.[SystemRefNum] FROM [dbo].[ItemInventory] A WITH(NOLOCK) INNER JOIN [dbo].[Pricelist] B WITH(NOLOCK) ON A.[SystemRefNum]=@P1 AND B.[OldSeqNum]=@P1";
                        colorSeqnum = SqlHelper.ExecuteInsertWithIdentity(command);
                        command.CommandText = "INSERT INTO [dbo].[ColorAdd] ([PriceListSeqNum],[ColorSeqNum],[ColorNum],[PrivColorNum],[Status],[InActiveDate],[TransDate]) SELECT B.[SeqNum],C.[ColorSeqNum],A.[ColorNum],A.[ColorNum],@P31,@P32,@P2 FROM [dbo].[ItemInventory] A WITH(Nolock) INNER JOIN [dbo].[Pricelist] B WITH(NoLock) ON A.[SystemRefNum]=@P1 AND B.[OldSeqNum]=@P1 INNER JOIN [dbo].[ColorDesc] C WITH(NOLOCK) ON C.[OldColorSeqNum]=@P1 AND C.[SeqNum]=B.[SeqNum]"; // CN_015 correction
                        SqlHelper.ExecuteInsert(command);
                    }
                    else
                    {
                        // Roll colors are built the same way from RollInventory.
                        command.CommandText = "INSERT INTO [dbo].[ColorDesc] ([PrivateColor],[ColorDesc],[SeqNum],[OldColorSeqNum]) SELECT A.[Color],A.[Color],B.[SeqNum],B.[OldSeqNum] FROM [dbo].[RollInventory] A WITH(Nolock) INNER JOIN [dbo].[Pricelist] B WITH(NOLOCK) ON A.[SeqNum]=@P1 AND B.[OldSeqNum]=@P1";
                        colorSeqnum = SqlHelper.ExecuteInsertWithIdentity(command);
                        command.CommandText = "INSERT INTO [dbo].[ColorAdd] ([PriceListSeqNum],[ColorSeqNum],[ColorNum],[PrivColorNum],[Status],[InActiveDate],[TransDate]) SELECT B.[SeqNum],C.[ColorSeqNum],A.[ColorNum],A.[ColorNum],@P31,@P32,@P2 FROM [dbo].[RollInventory] A WITH(NOLOCK) INNER JOIN [dbo].[Pricelist] B WITH(NOLOCK) ON A.[SeqNum]=@P1 AND B.[OldSeqNum]=@P1 INNER JOIN [dbo].[ColorDesc] C WITH(NoLock) ON C.[OldColorSeqNum]=@P1 AND C.[SeqNum]=B.[SeqNum]"; // CN_015 correction
                        SqlHelper.ExecuteInsert(command);
                    }
                    // Costs and the inventory link are made only when the price list insert
                    // returned a positive identity.
                    if (newPricelistSeqnum > 0)
                    {
                        foundProductFound = true;
                        //2x Product Cost Creation
                        if (prodType == Zenlavo.Model.Flags.InventoryType.Roll)
                        {
                            // Roll products get two initial cost records, with cost types 0 and 1;
                            // other types get one with cost type 2.
                            CreateProdCostRec(newPricelistSeqnum, prodType, 0);
                            CreateProdCostRec(newPricelistSeqnum, prodType, 1);
                        }
                        else
                        {
                            CreateProdCostRec(newPricelistSeqnum, prodType, 2);
                        }
                        //Update Inventory file
                        if (prodType == Zenlavo.Model.Flags.InventoryType.Item)
                        {
                            // The source inventory row is linked to the new product and color.
                            command.CommandText = "UPDATE [dbo].[ItemInventory] SET [PriceListSeqNum]=@P4,[ColorSeqNum]=@P5 WHERE [SystemRefNum]=@P1";
                        }
                        else
                        {
                            command.CommandText = "UPDATE [dbo].[RollInventory] SET [PriceListSeqNum]=@P4,[ColorSeqNum]=@P5 WHERE [SeqNum]=@P1";
                        }
                        command.Parameters.AddWithValue("@P4", newPricelistSeqnum);
                        command.Parameters.AddWithValue("@P5", colorSeqnum);
                        SqlHelper.ExecuteUpdate(command);
                    }
                }
                // The temporary OldSeqNum and OldColorSeqNum markers are cleared for this
                // inventory key even when no product was built, so a later run with the same key
                // cannot match these rows.
                command.CommandText = "UPDATE [dbo].[Pricelist] SET [OldSeqNum]=0 WHERE [OldSeqNum]=@P1";
                SqlHelper.ExecuteUpdate(command);
                command.CommandText = "UPDATE [dbo].[ColorDesc] SET [OldColorSeqNum]=0 WHERE [OldColorSeqNum]=@P1";
                SqlHelper.ExecuteUpdate(command);
            }
            return new Tuple<bool, int, int>(foundProductFound, newPricelistSeqnum, colorSeqnum);
        }

        /// <summary>
        /// Inserts one initial cost record copying the product's Roll_Price, starting today with an
        /// empty end date. MinQty is 1 divided by the piece count: 1.0 normally, and 1/9 (about
        /// 0.111) for roll products when square-foot calculations are on.
        /// </summary>
        private static void CreateProdCostRec(int inInvSeqNum, Zenlavo.Model.Flags.InventoryType inProdType, int inCostType)
        {
            int pieceCount = 1; // factor to convert from roll quantity to Sq. Ft. (default = 1).
            if (DbLogon.SystemConfiguration.CommonSettings.SquareFootCalculations && inProdType == Zenlavo.Model.Flags.InventoryType.Roll)
            {
                // Get the Pc/Sq Ft factor for the current roll.
                pieceCount = 9;
            }
            using (System.Data.SqlClient.SqlCommand command = DbLogon.SqlCommand)
            {
                command.CommandText = "INSERT INTO [dbo].[ProdCost] ([PriceListSeqNum],[ColorSeqNum],[CostType],[Cost],[MinQty],[DateFrom],[DateTo],[Comment],[InsertDateTime],[ModifyDateTime]) SELECT [SeqNum],16,@CostType,Roll_Price,@MinQty,@DateFrom,'','ZENLAVO Created Inital Cost',GetDate(),GetDate() FROM [dbo].[Pricelist] WITH(NOLOCK) WHERE [SeqNum]=@InvSeqNum";
                command.Parameters.AddWithValue("@InvSeqNum", inInvSeqNum);
                command.Parameters.AddWithValue("@MinQty", 1.0 / pieceCount);
                command.Parameters.AddWithValue("@DateFrom", Zenlavo.Model.Types.Date.Now.ToString());
                command.Parameters.AddWithValue("@CostType", inCostType);
                SqlHelper.ExecuteInsert(command);
            }
        }
        #endregion

        #region .  Public Methods - DataValidator  .

        /// <summary>
        /// Builds one validator over every row object and every entry of the cost, color, cross
        /// reference and tiered cost lists, so a single Validate call covers the whole product;
        /// Save and Delete both use it.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            ProductValidator validator = new ProductValidator(this);
            validator.AddValidator(this._priceList.GetDataValidator());
            validator.AddValidator(this._prodAdd.GetDataValidator());
            validator.AddValidator(this._priceEc.GetDataValidator());
            validator.AddValidator(this._rollAdd.GetDataValidator());
            validator.AddValidator(this._prodOnSale.GetDataValidator());

            foreach (Zenlavo.Model.Common.ProdCost prodCost in this._prodCost)
            {
                validator.AddValidator(prodCost.GetDataValidator());
            }
            foreach (Color prodColor in this._colors)
            {
                validator.AddValidator(prodColor.GetDataValidator());
            }
            foreach (Zenlavo.Model.Common.SampleXRef sampleXRef in this._sampleXRefs)
            {
                validator.AddValidator(sampleXRef.GetDataValidator());
            }
            foreach (Zenlavo.Model.Common.BackXRef backXRef in this._backXRefs)
            {
                validator.AddValidator(backXRef.GetDataValidator());
            }
            foreach (Zenlavo.Model.Common.TieredCost tieredCost in this._tieredCosts)
            {
                validator.AddValidator(tieredCost.GetDataValidator());
            }
            foreach (Zenlavo.Model.Common.TieredCost tieredCost in this._notToExceeds)
            {
                validator.AddValidator(tieredCost.GetDataValidator());
            }

            return validator;
        }
        #endregion

        #region .  Private Static Methods .
        /// <summary>
        /// Makes an active manual cost record dated today for a changed header cost, unless the
        /// list already holds an unsaved record (SeqNum 0) with the same cost and type, in which
        /// case it returns null. Example: a roll price edited to 9.00 and saved twice after a
        /// failed attempt adds only one record.
        /// </summary>
        public static Zenlavo.Model.Common.ProdCost NewProdCostFromHeaderChange(List<Model.Common.ProdCost> ListFromProduct, double cost, Model.Flags.CostTypeFlag costTypeFlag)
        {
            Zenlavo.Model.Common.ProdCost prodCost = null;

            // Check if exists
            bool found = false;
            // The scan does not stop at a match; any match makes found true.
            foreach (Zenlavo.Model.Common.ProdCost currProdCost in ListFromProduct)
            {
                if (currProdCost.SeqNum == 0 && currProdCost.Cost == cost && currProdCost.CostTypeFlag == costTypeFlag)
                {
                    found = true;
                }
            }

            // If not found then create, else reset
            if (!found)
            {
                prodCost = new Model.Common.ProdCost();
                prodCost.Cost = cost;
                prodCost.CostSourceFlag = Model.Flags.CostSourceFlag.MANUAL;
                prodCost.CostTypeFlag = costTypeFlag;
                prodCost.DateFrom = new Model.Types.Date(Zenlavo.Model.Types.Date.Now);
                prodCost.Active = true;
                prodCost.Comment = "Inserted from product edit";
            }

            return prodCost;
        }
        #endregion
    }
}
