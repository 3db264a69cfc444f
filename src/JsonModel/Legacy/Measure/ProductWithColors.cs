/*
 * Builds a JSON-ready, read-only snapshot of a product, service or inventory record, with its
 * color entries, note and optional attachment descriptors. The static entry points fetch
 * Core.Api.Products.Product rows and pass them through a chain of private constructors. The base
 * product constructor copies fields and loads notes and attachments. The grouping constructor
 * appends further rows of a group as colors, and the filtering constructor replaces the color list
 * with a direct SQL lookup. Every chain starts with the parameterless constructor, which Json.NET
 * also uses, so each field begins with a defined default; equality and hashing use SeqNum alone.
 */
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Query;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.JsonModel.Legacy.Measure
{
    /// <summary>
    /// Each exposed property carries its own JsonProperty or JsonIgnore attribute, and most are
    /// getter-only. After construction the instance changes only through the Colors,
    /// EstimatingUnits and MeasureProduct setters, or through callers mutating the lists the
    /// getters hand out.
    /// </summary>
    [JsonObject]
    public class ProductWithColors
    {
        #region Constructor

        /// Constructor for JSON deserialization
        [JsonConstructor]
        private ProductWithColors()
        {
            // Numbers default to zero, strings to empty, lists to new empty lists and enums to
            // fixed values. PromiseDate is therefore the only member left null when neither JSON
            // nor a product supplies a value.
            _seqNum = 0;
            _priceListSeqNum = 0;
            _sysRefNum = 0;
            // ProductType.Product matches the fallback the ProductType converter uses, so a
            // default instance and an unreadable JSON value agree.
            _productType = ProductType.Product;
            _prCode = "";
            _store = 0;
            _isRollGood = false;
            _style = "";
            _styleNum = "";
            _privStyleNum = "";
            _color = "";
            _colorNum = "";
            _colorSeqNum = 0;
            _colorToBeDetermined = false ;
            _rollNum = "";
            _units = "";
            _supplier = "";
            _privateSupplier = "";
            _manufacturer = "";
            _width = 0;
            _length = 0;
            _inTransit = false;
            _available = 0;
            _location = "";
            _lot = "";
            _colors = new List<ColorEntry>();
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
            _manfSku = "";
            _colorSku = "";
            // Active is the one flag that starts true; IsRollGood, ColorToBeDetermined, InTransit,
            // CutSquare, OnOrder and IsInventoryCosted all start false.
            _active = true;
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
            _cutGap = 0;
            _rollPrice = 0;
            _cutPrice = 0;
            _wasteFactor = 0;
            _wasteFactorType = WasteFactorTypeFlag.Units;
            _seamWidth = 0;
            _drop = 0;
            _allowedTSeams = 0;
            _estimatingUnits = Model.Flags.EstimatingUnits.Imperial;
            _measureProduct = MeasureProductFlag.No;
            _cutSquare = false;
            _cutGapType = "";
            // Starting with an empty reserve list means non-inventory records, which never assign
            // this field, serialize an empty array rather than null.
            _softReserves = new List<Core.Api.SoftReserve>();
            _availableWithReserves = 0;
            _lengthWithReserves = 0;
            _onOrder = false;
            _note = "";
            _load = 0;
            _freightFactor = 0;
            _msrp = 0;
            _ecSenderId = "";
            _entryType = Core.Api.Products.ProductEntryType.Unkown;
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
            _initalAmount = 0;
            _promiseDate = null;
            _attachments = new List<LegacyAttachmentDescriptor>();
            _loadPercent = 0;
            ProductInstanceID = "";
            ProductInstanceSizeID = "";
            ECUniqueId = "";
            IsInventoryCosted = false;
        }

        /// <summary>
        /// Constructor for inventory, products and services. Inventory carries its own color
        /// information; products and services get their price level entry added to the colors list.
        /// </summary>
        /// <param name="product">Core.Api.Products.Product</param>
        private ProductWithColors(Core.Api.Products.Product product, bool includeAttachments)
            : this()
        {
            // A null product leaves only the defaults. The grouping and filtering constructors
            // still run their own bodies afterwards, and the filtering one guards against null
            // itself.
            if (product != null)
            {
                _seqNum = product.SeqNum;
                _sysRefNum = product.SysRefNum;
                _productType = product.ProductType;
                _prCode = product.ProductCode;
                // IsRollGood must be assigned before the type branch, because both branches use it
                // to choose which note and attachment source to read.
                _isRollGood = product.IsRollGood;
                _store = product.Store;
                _style = product.StyleName;
                _styleNum = product.StyleNum;
                _privStyleNum = product.PrivateStyleNum;
                // Inventory rows describe one specific color, so color identity, reserve data and
                // on-order status are copied straight across, and this constructor leaves Colors
                // empty for them. All other types take the price-level path below.
                if (product.ProductType == ProductType.Inventory)
                {
                    _color = product.ColorName;
                    _colorNum = product.ColorNum;
                    _colorSeqNum = product.ColorSeqNum;
                    // SoftReserves and the reserve-adjusted quantities are filled only here, for
                    // inventory; other types keep the defaults.
                    _softReserves = product.SoftReserves;
                    _availableWithReserves = product.AvailableWithReserves;
                    _lengthWithReserves = product.LengthWithReserves;
                    _onOrder = product.OnOrder;
                    // Roll and item inventory keep notes and attachments in separate stores, both
                    // keyed by SysRefNum rather than SeqNum.
                    if (_isRollGood)
                    {
                        _note = CommentsBuffer.GetRollInventoryNote(_sysRefNum, true);
                        if (includeAttachments)
                        {
                            // Each attachment is wrapped in a LegacyAttachmentDescriptor. With
                            // includeAttachments false no attachment lookup runs at all, and
                            // Attachments stays empty.
                            foreach (Attachment a in Attachment.GetRollInventoryAttachementDescriptors(_sysRefNum))
                            {
                                _attachments.Add(new LegacyAttachmentDescriptor(a));
                            }
                        }
                    }
                    else
                    {
                        // Item inventory reads its note from the item store, with the same
                        // SysRefNum key as the roll branch.
                        _note = CommentsBuffer.GetItemInventroyNote(_sysRefNum, true);
                        if (includeAttachments)
                        {
                            foreach (Attachment a in Attachment.GetItemInventoryAttachementDescriptors(_sysRefNum))
                            {
                                _attachments.Add(new LegacyAttachmentDescriptor(a));
                            }
                        }
                    }
                }
                else
                {
                    //Get the description part of the price level.  Add it to the colors list. If the product is a roll product
                    //then the colorseqnum will not be 0, and we will add more colors. 
                    _colors.Add(new ColorEntry(product, includeAttachments));

                    //We can alwasy default these to zero here since we are lazy loading them as necessary.
                    _color = "";
                    // The top-level color fields stay blank for non-inventory products because
                    // their colors live in Colors, where the product's own price-level entry has
                    // just been added as the first element.
                    _colorNum = "";
                    _colorSeqNum = 0;
                    // ColorToBeDetermined is copied only for non-inventory records; inventory
                    // keeps the default false.
                    _colorToBeDetermined = product.ColorToBeDetermined;
                    // Product and service notes are keyed by SeqNum, unlike inventory notes, which
                    // use SysRefNum.
                    _note = CommentsBuffer.GetProductServiceNote(_seqNum, true);

                    // Services and physical products share this non-inventory branch and differ
                    // only in how their attachments are found.
                    if (product.ProductType == ProductType.Service)
                    {
                        if (includeAttachments)
                        {
                            // Service attachments are looked up by private supplier and style
                            // name. PrivateSupplier is read from the product because
                            // _privateSupplier is not assigned until after this branch, while
                            // _style was already set above.
                            foreach (Attachment a in Attachment.GetServiceAttachementDescriptors(product.PrivateSupplier, _style))
                            {
                                _attachments.Add(new LegacyAttachmentDescriptor(a));
                            }
                        }
                    }
                    else
                    {
                        if (includeAttachments)
                        {
                            // Roll and item products use separate attachment sources, both keyed
                            // by SeqNum.
                            if (_isRollGood)
                            {
                                foreach (Attachment a in Attachment.GetRollProductAttachementDescriptors(_seqNum))
                                {
                                    _attachments.Add(new LegacyAttachmentDescriptor(a));
                                }
                            }
                            else
                            {
                                foreach (Attachment a in Attachment.GetItemProductAttachementDescriptors(_seqNum))
                                {
                                    _attachments.Add(new LegacyAttachmentDescriptor(a));
                                }
                            }
                        }
                    }
                }
                // The remaining fields are copied the same way for every product type, after the
                // type-specific color, note and attachment work is done.
                _priceListSeqNum = product.PriceListSeqNum;
                _units = product.Units;
                _supplier = product.Supplier;
                _privateSupplier = product.PrivateSupplier;
                _manufacturer = product.Manufacturer;
                _rollNum = product.RollNum;
                _lot = product.Lot;
                _width = product.Width;
                _length = product.Length;
                _inTransit = product.InTransit;
                _available = product.Available;
                _location = product.Location;
                _price1 = product.Price1;
                _price2 = product.Price2;
                _price3 = product.Price3;
                _price4 = product.Price4;
                _price5 = product.Price5;
                _price6 = product.Price6;
                _price7 = product.Price7;
                _price8 = product.Price8;
                _price9 = product.Price9;
                _price10 = product.Price10;
                _price11 = product.Price11;
                _price12 = product.Price12;
                _writeInPrice = product.WriteInPrice;
                _manfSku = product.ManfSku;
                // ColorSku is not taken from the product; it stays empty on every path through
                // this class.
                _colorSku = "";
                _active = product.Active;
                _buyConversion = product.BuyConversion;
                _buyUnit = product.BuyUnit;
                _sellConversion = product.SellConversion;
                _sellUnit = product.SellUnit;
                _actualLength = product.ActualLength;
                _actualWidth = product.ActualWidth;
                _actualWidthUnits = product.ActualWidthUnits;
                _patternLength = product.PatternLength;
                _patternWidth = product.PatternWidth;
                _itemThickness = product.ItemThickness;
                _itemThicknessUnits = product.ItemThicknessUnits;
                _itemLength = product.ItemLength;
                _itemWidth = product.ItemWidth;
                _cutGap = product.CutGap;
                _rollPrice = product.RollPrice;
                _cutPrice = product.CutPrice;
                _wasteFactor = product.WasteFactor;
                _wasteFactorType = product.WasteFactorType;
                _seamWidth = product.SeamWidth;
                _drop = product.Drop;
                _estimatingUnits = product.EstimatingUnitsFlag;
                _measureProduct = product.MeasureProduct;
                _allowedTSeams = product.AllowedTSeams;
                _cutSquare = product.CutSquare;
                _cutGapType = product.CutGapType;
                _load = product.Load;
                _freightFactor = product.FreightFactor;
                _msrp = product.MSRP;
                _ecSenderId = product.ECSenderId;
                _entryType = product.EntryType;
                _inputDate = product.InputDate;
                // The product's TransactionDate is kept in _transactionData and comes back out
                // through the TransactionDate property.
                _transactionData = product.TransactionDate;
                _minPlankLength = product.MinPlankLength;
                _wasteRotation = product.WasteRotation;
                _cutIncrement = product.CutIncrement;
                _fullPoNumber = product.FullPONumber;
                _poNumber = product.PONumber;
                _poLine = product.POLine;
                _sidemark = product.Sidemark;
                _comments = product.Comments;
                _initalAmount = product.InitialAmount;
                _promiseDate = product.PromiseDate;
                _loadPercent = product.LoadPercent;
                ProductInstanceID = product.ProductInstanceID;
                ProductInstanceSizeID = product.ProductInstanceSizeID;
                ECUniqueId = product.ECUniqueId;
                IsInventoryCosted = product.IsInventoryCosted;
            }
        }

        /// <summary>
        /// Key is the PriceLevelSeqNum, the value is the product with the color. 
        /// </summary>
        /// <param name="keyValuePair">KeyValuePair<string, List<Core.Api.Product>></param>
        private ProductWithColors(KeyValuePair<string, List<Core.Api.Products.Product>> keyValuePair, bool includeAttachments) : this(keyValuePair.Value[0], includeAttachments)
        {
            // The group's list must be non-empty, because the chained call reads Value[0] before
            // this body runs; an empty list throws ArgumentOutOfRangeException. The key itself is
            // never used. For a group of three non-inventory products, the first supplies the
            // fields and its own entry and the other two are appended, giving three colors.
            int count = keyValuePair.Value.Count;
            //Add the colors from any other products if there are more than one. 
            if (count > 1)
            {
                // A count of one skips the loop, leaving only what the first product contributed.
                for(int i = 1; i < count; i++)
                {
                    // Only the ColorEntry built from each further row is kept; that row's own
                    // SeqNum, prices and other top-level fields do not reach this object.
                    _colors.Add(new ColorEntry(keyValuePair.Value[i], includeAttachments));
                }
            }            
        }

        /// <summary>
        /// Constructor that looks up the colors of a product (not inventory or service), filtered as requested. 
        /// </summary>
        /// <param name="product">Core.Api.Product</param>
        /// <param name="colorLookupFilter">Name or num</param>
        /// <param name="skuLookupFilter"></param>
        /// <param name="searchBy"></param>
        /// <param name="activeOnly"></param>
        private ProductWithColors(Core.Api.Products.Product product, string colorLookupFilter, string skuLookupFilter, SearchBy searchBy, bool activeOnly, bool includeAttachments)
            : this(product, includeAttachments)
        {
            // Inventory and service records keep whatever the chained constructor built. For other
            // types the lookup result replaces the list entirely, which discards the single entry
            // the chained constructor added. _seqNum is what gets matched against
            // CA.[PriceListSeqNum].
            if (product != null && _productType != ProductType.Inventory && _productType != ProductType.Service)
            {
                //Stuff the color list so they are not lazy loaded again. 
                _colors = ColorLookup(product, _seqNum, colorLookupFilter, skuLookupFilter, searchBy, activeOnly, includeAttachments);
            }
        }

        /// <summary>
        /// Get the colors with a direct query, no stored proc required. 
        /// </summary>
        /// <param name="product"></param>
        /// <param name="priceListSeqNum"></param>
        private List<ColorEntry> ColorLookup(Core.Api.Products.Product product, int priceListSeqNum, string colorLookupFilter, string skuLookupFilter, SearchBy searchBy, bool activeOnly, bool includeAttachments)
        {
            // Builds one ColorEntry per result row, in ascending PrivateColor order. Entries that
            // List.Contains reports as already present are skipped, and that test uses
            // ColorEntry's own equality.
            List<ColorEntry> colors = new List<ColorEntry>();

            // Any exception, whether from the command, the query or reading a row, is caught and
            // replaced by an empty list. Callers therefore receive no colors instead of an error,
            // and any rows already read are dropped.
            try
            {
                // The command from DbLogon.SqlCommand is disposed when this block ends; the nested
                // reader is closed first by its own using block.
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // The reader uses ordinals, so column order matters: 0 ColorSeqNum, 1
                    // PrivateColor, 2 PrivColorNum, 3 SKU (empty when no SKU row joins), 4 Status,
                    // 5 HasBundle (the bundle master SeqNum, or 0), 6 and 7 the buy and sell
                    // conversions defaulted to 0.0. Both outer joins can repeat a color, for
                    // example once per joined SKU row. The text ends with a space, and each
                    // fragment appended below relies on the space ending the one before it.
                    command.CommandText =
                        "SELECT CD.[ColorSeqNum],CD.[PrivateColor],CA.[PrivColorNum],ISNULL(S.[SKU],'') AS [SKU],CA.[Status],CAST(COALESCE(M.[SeqNum],0) AS INT) AS [HasBundle],COALESCE(CD.[BuyConversion],CAST(0.0 AS FLOAT)),COALESCE(CD.[SellConversion], CAST(0.0 AS FLOAT)) " +
                            "FROM [dbo].[ColorDesc] AS CD WITH(NOLOCK) " +
                            "JOIN [dbo].[ColorAdd] AS CA WITH(NOLOCK) " +
                            "ON CD.[ColorSeqNum]=CA.[ColorSeqNum] " +
                            "LEFT OUTER JOIN [dbo].[SKU] S WITH(NOLOCK) " +
                            "ON CA.[ColorSeqNum]= S.[ColorSeqNum] " +
                            "LEFT OUTER JOIN [dbo].[ProductBundleMaster] M WITH(NOLOCK) " +
                            "ON M.[PriceListSeqNum]= CA.[PriceListSeqNum] AND M.[ColorSeqNum]= ISNULL(CD.[ColorSeqNum], 0) " +
                        "WHERE CA.[PriceListSeqNum]= @SeqNum ";

                    // activeOnly keeps only rows whose Status is not 1. When it is false, inactive
                    // colors are returned too and are marked through the flag built from column 4.
                    if (activeOnly)
                    {
                        command.CommandText += " AND CA.[Status]!=1 ";
                    }

                    // The price-list key is bound as a parameter, not concatenated into the text.
                    command.Parameters.AddWithValue("@SeqNum", priceListSeqNum);

                    // A null filter adds no condition. An empty string still adds a LIKE clause,
                    // bound to whatever FormatSearchString returns for it.
                    if (colorLookupFilter != null)
                    {
                        // SearchBy.Name matches on PrivateColor, and any other value matches on
                        // PrivColorNum. Both branches bind the same @Color name, and only one of
                        // them runs, so the parameter is added exactly once.
                        if (searchBy == SearchBy.Name)
                        {
                            command.CommandText += "AND CD.[PrivateColor] LIKE @Color ";
                            command.Parameters.AddWithValue("@Color", QueryParameters.FormatSearchString(colorLookupFilter));
                        }
                        else
                        {
                            command.CommandText += "AND CA.[PrivColorNum] LIKE @Color ";
                            command.Parameters.AddWithValue("@Color", QueryParameters.FormatSearchString(colorLookupFilter));
                        }
                    }

                    // The SKU filter compares against the ISNULL form, so a color with no SKU row
                    // is tested as an empty string.
                    if (skuLookupFilter != null)
                    {
                        command.CommandText += " AND ISNULL(S.[SKU],'') LIKE @Sku ";
                        command.Parameters.AddWithValue("@Sku", QueryParameters.FormatSearchString(skuLookupFilter));
                    }

                    // ORDER BY has to be appended after every condition. Because duplicates are
                    // skipped on first occurrence, the sort also decides which of two equal rows
                    // is kept.
                    command.CommandText += "ORDER BY CD.[PrivateColor] ASC";

                    ColorEntry ce;
                    // ExecuteReader runs the finished text with every parameter added above, so
                    // any change to the text or parameters must happen before this call.
                    using (SqlDataReader dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // Status is read as a byte and passed inverted, so 0 becomes true and
                            // any non-zero value false. The bundle flag is true only when a bundle
                            // master row joined with a positive SeqNum. For example, Status 1 with
                            // HasBundle 0 gives false for both flags.
                            ce = new ColorEntry(product, dr.GetInt32(0), dr.GetString(1), dr.GetString(2), dr.GetString(3), !Convert.ToBoolean(dr.GetByte(4)), dr.GetInt32(5) > 0, includeAttachments, dr.GetDouble(6), dr.GetDouble(7));
                            //The query MIGHT fetch some colors that are not valid for the specific product sent in
                            //(ie, if there are multiple entries in the price level that match the product and the
                            //color lookup.   Remove any duplicate color from the list.
                            if (!colors.Contains(ce))
                            {
                                colors.Add(ce);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                colors = new List<ColorEntry>();
            }

            return colors;
        }

        #endregion

        #region Fields

        private int _seqNum;
        private int _priceListSeqNum;
        /// <summary>
        /// The SysRefNum keys inventory notes and attachments; for products and services it is only
        /// copied through.
        /// </summary>
        private int _sysRefNum;
        private ProductType _productType;
        private bool _isRollGood;
        private string _prCode;
        private int _store;
        private string _style;
        private string _styleNum;
        private string _privStyleNum;
        private string _color;
        private string _colorNum;
        private int _colorSeqNum;
        private bool _colorToBeDetermined;
        private string _rollNum;
        private string _lot;
        private string _units;
        private string _supplier;
        private string _privateSupplier;
        private string _manufacturer;
        private double _width;
        private double _length;
        private bool _inTransit;
        private double _available;
        private string _location;
        /// <summary>
        /// Starts empty. The product constructor fills it for non-inventory records, grouping and
        /// GetMeasureProducts append to it, and ColorLookup replaces it wholesale. It is null only
        /// if the Colors setter assigns null.
        /// </summary>
        private List<ColorEntry> _colors;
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
        private string _manfSku;
        private string _colorSku;
        private bool _active;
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
        private double _cutGap;
        private double _rollPrice;
        private double _cutPrice;
        private double _wasteFactor;
        private WasteFactorTypeFlag _wasteFactorType;
        private double _seamWidth;
        private double _drop;
        private int _allowedTSeams;
        /// <summary>
        /// Stored as the enum, but serialized as the string that the EstimatingUnits property
        /// produces.
        /// </summary>
        private EstimatingUnits _estimatingUnits;
        private MeasureProductFlag _measureProduct;
        private bool _cutSquare;
        private string _cutGapType;
        /// <summary>
        /// Filled only for inventory; other types keep the empty default list.
        /// </summary>
        private List<Core.Api.SoftReserve> _softReserves;
        private double _availableWithReserves;
        private double _lengthWithReserves;
        private bool _onOrder;
        /// <summary>
        /// The note is read from the comments store while the object is constructed, not when it is
        /// first requested.
        /// </summary>
        private string _note;
        private double _load;
        private double _freightFactor;
        private double _msrp;
        private string _ecSenderId;
        private Core.Api.Products.ProductEntryType _entryType;
        private string _inputDate;
        private string _transactionData;
        private int _minPlankLength;
        private WasteRotationFlag _wasteRotation;
        private int _cutIncrement;
        private string _fullPoNumber;
        private string _poNumber;
        private int _poLine;
        private string _sidemark;
        private string _comments;
        private double _initalAmount;
        private Date _promiseDate;
        /// <summary>
        /// Filled only when includeAttachments is true; otherwise the empty default list is
        /// serialized.
        /// </summary>
        private List<LegacyAttachmentDescriptor> _attachments;
        private double _loadPercent;

        #endregion

        #region Properties

        [JsonProperty]
        public int SeqNum
        { get { return _seqNum; } }

        [JsonProperty]
        public int PriceListSeqNum
        {
            get { return _priceListSeqNum; }
        }

        [JsonProperty]
        public int SysRefNum
        { get { return _sysRefNum; } }

        [JsonProperty]
        public string ProductCode
        { get { return _prCode; } }

        [JsonProperty]
        public bool IsRollGood
        { get { return _isRollGood; } }

        [JsonProperty]
        public int Store
        { get { return _store; } }

        /// <summary>
        /// The converter argument is the fallback enum value passed to ZenlavoEnumConverter.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), ProductType.Product)]
        public ProductType ProductType
        { get { return _productType; } }

        [JsonProperty]
        public string StyleName
        {
            get { return _style; }
        }

        [JsonProperty]
        public string StyleNum
        {
            get { return _styleNum; }
        }

        [JsonProperty]
        public string PrivStyleNum
        {
            get { return _privStyleNum; }
        }

        [JsonProperty]
        public string ColorName
        { get { return _color; } }

        [JsonProperty]
        public string ColorNum
        {
            get { return _colorNum; }
        }

        [JsonProperty]
        public int ColorSeqNum
        { get { return _colorSeqNum; } }

        [JsonProperty]
        public bool ColorToBeDetermined
        {
            get { return _colorToBeDetermined; }
        }

        [JsonProperty]
        public string RollNum
        { get { return _rollNum; } }
        
        [JsonProperty]
        public string Units
        { get { return _units; } }

        [JsonProperty]
        public string Supplier
        { get { return _supplier; } }

        [JsonProperty]
        public string PrivateSupplier
        {
            get { return _privateSupplier; }
        }

        [JsonProperty]
        public string Manufacturer
        { get { return _manufacturer; } }
        
        [JsonProperty]
        public double Width
        { get { return _width; } }
        
        [JsonProperty]
        public double Length
        { get { return _length; } }

        [JsonProperty]
        public bool InTransit
        { get { return _inTransit; } }
        
        [JsonProperty]
        public double Available
        { get { return _available; } }

        [JsonProperty]
        public string Location
        { get { return _location; } }

        [JsonProperty]
        public string Lot
        {
            get { return _lot; }
        }

        /// Pricing info.

        [JsonProperty]
        public double Price1
        { get { return _price1; } }

        [JsonProperty]
        public double Price2
        { get { return _price2; } }

        [JsonProperty]
        public double Price3
        { get { return _price3; } }

        [JsonProperty]
        public double Price4
        { get { return _price4; } }

        [JsonProperty]
        public double Price5
        { get { return _price5; } }

        [JsonProperty]
        public double Price6
        { get { return _price6; } }

        [JsonProperty]
        public double Price7
        { get { return _price7; } }

        [JsonProperty]
        public double Price8
        { get { return _price8; } }

        [JsonProperty]
        public double Price9
        { get { return _price9; } }

        [JsonProperty]
        public double Price10
        { get { return _price10; } }

        [JsonProperty]
        public double Price11
        { get { return _price11; } }

        [JsonProperty]
        public double Price12
        { get { return _price12; } }

        [JsonProperty]
        public double WriteInPrice
        { get { return _writeInPrice; } }

        [JsonProperty]
        public string ManfSku
        { get { return _manfSku; } }

        [JsonProperty]
        public string ColorSku
        {
            get { return _colorSku; }
        }

        [JsonProperty]
        public bool Active
        {
            get { return _active; }
        }

        /// Unit Info

        [JsonProperty]
        public double BuyConversion
        { get { return _buyConversion; } }

        [JsonProperty]
        public string BuyUnit
        { get { return _buyUnit; } }

        [JsonProperty]
        public double SellConversion
        { get { return _sellConversion; } }

        [JsonProperty]
        public string SellUnit
        { get { return _sellUnit; } }

        [JsonProperty]
        public double ActualLength
        {
            get { return _actualLength; }
        }

        [JsonProperty]
        public double ActualWidth
        {
            get { return _actualWidth; }
        }

        [JsonProperty]
        public string ActualWidthUnits
        {
            get { return _actualWidthUnits; }
        }

        [JsonProperty]
        public double PatternLength
        { get { return _patternLength; } }

        [JsonProperty]
        public double PatternWidth
        {
            get { return _patternWidth; }
        }

        [JsonProperty]
        public double ItemThickness
        { get { return _itemThickness; } }

        [JsonProperty]
        public string ItemThicknessUnits
        {
            get { return _itemThicknessUnits; }
        }

        [JsonProperty]
        public double ItemLength
        { get { return _itemLength; } }

        /// <summary>
        /// RollMinLength reads the same field as ItemLength, so the two JSON members always carry
        /// the same value.
        /// </summary>
        [JsonProperty]
        public double RollMinLength
        { get { return _itemLength; } }

        [JsonProperty]
        public double ItemWidth
        { get { return _itemWidth; } }

        [JsonProperty]
        public double CutGap
        { get { return _cutGap; } }

        [JsonProperty]
        public double WasteFactor
        { get { return _wasteFactor; } }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), WasteFactorTypeFlag.Units)]
        public WasteFactorTypeFlag WasteFactorType
        {
            get { return _wasteFactorType; }
        }

        [JsonProperty]
        public double SeamWidth
        { get { return _seamWidth; } }

        [JsonProperty]
        public double Drop
        { get { return _drop; } }

        [JsonProperty]
        public int AllowedTSeams
        { get { return _allowedTSeams; } }

        [JsonProperty]
        public List<Core.Api.SoftReserve> SoftReserves
        {
            get { return _softReserves; }
        }

        [JsonProperty]
        public double AvailableWithReserves
        {
            get { return _availableWithReserves; }
        }

        [JsonProperty]
        public double LengthWithReserves
        {
            get { return _lengthWithReserves; }
        }

        [JsonProperty]
        public string EstimatingUnits
        {
            // Only Metric maps to CM; every other enum value, Imperial included, serializes as IN.
            get { return _estimatingUnits == Model.Flags.EstimatingUnits.Metric ? "CM" : "IN"; }
            // The comparison ignores case, so CM or cm gives Metric, and any other text such as MM
            // gives Imperial. A null value makes ToLower throw NullReferenceException.
            set { _estimatingUnits = value.ToLower() == "cm" ? Model.Flags.EstimatingUnits.Metric : Model.Flags.EstimatingUnits.Imperial; }
        }

        [JsonProperty]
        public bool CutSquare
        {
            get { return _cutSquare; }
        }

        [JsonProperty]
        public string CutGapType
        {
            get { return _cutGapType; }
        }

        [JsonProperty]
        public double RollPrice
        {
            get { return _rollPrice; }
        }

        [JsonProperty]
        public double CutPrice
        {
            get { return _cutPrice; }
        }

        /// <summary>
        /// Left out of both Json.NET and JavaScriptSerializer output, yet still copied from the
        /// product and settable by callers.
        /// </summary>
        [JsonIgnore]
        [System.Web.Script.Serialization.ScriptIgnore]
        public MeasureProductFlag MeasureProduct
        {
            get { return _measureProduct; }
            set { _measureProduct = value; }
        }

        /// <summary>
        /// The getter returns the live list, which GetMeasureProducts appends to directly; the
        /// setter lets callers swap in a different list.
        /// </summary>
        [JsonProperty]
        public List<ColorEntry> Colors
        {
            get { return _colors; }
            set { _colors = value; }
        }

        [JsonProperty]
        public bool OnOrder
        {
            get { return _onOrder; }
        }

        [JsonProperty]
        public string Note
        {
            get { return _note; }
        }

        [JsonProperty]
        public double Load
        {
            get { return _load; }
        }

        [JsonProperty]
        public double LoadPercent
        {
            get { return _loadPercent; }
        }

        [JsonProperty]
        public double FreightFactor
        {
            get { return _freightFactor; }
        }

        [JsonProperty]
        public double MSRP
        {
            get { return _msrp; }
        }

        [JsonProperty]
        public string ECSenderId
        {
            get { return _ecSenderId; }
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Core.Api.Products.ProductEntryType.Unkown)]
        public Core.Api.Products.ProductEntryType EntryType
        {
            get { return _entryType; }
        }

        [JsonProperty]
        public string InputDate
        {
            get { return _inputDate; }
        }

        [JsonProperty]
        public string TransactionDate
        {
            get { return _transactionData; }
        }

        [JsonProperty]
        public int MinPlankLength
        {
            get { return _minPlankLength; }
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), WasteRotationFlag.None)]
        public WasteRotationFlag WasteRotation
        {
            get { return _wasteRotation; }
        }

        [JsonProperty]
        public int CutIncrement
        {
            get { return _cutIncrement; }
        }

        [JsonProperty]
        public string FullPONumber
        {
            get { return _fullPoNumber; }
        }

        [JsonProperty]
        public string PONumber
        {
            get { return _poNumber; }
        }

        [JsonProperty]
        public int POLine
        {
            get { return _poLine; }
        }

        [JsonProperty]
        public string Sidemark
        {
            get { return _sidemark; }
        }

        [JsonProperty]
        public string Comments
        {
            get { return _comments; }
        }

        [JsonProperty]
        public double InitialAmount
        {
            get { return _initalAmount; }
        }

        /// <summary>
        /// May be null, since it defaults to null and is copied from the product unchanged.
        /// </summary>
        [JsonProperty]
        public Zenlavo.Model.Types.Date PromiseDate
        {
            get { return _promiseDate; }
        }

        /// <summary>
        /// This and the next two string properties have private setters and are assigned only by
        /// the constructors, which default them to empty.
        /// </summary>
        [JsonProperty]
        public string ProductInstanceID
        { get; private set; }

        [JsonProperty]
        public string ProductInstanceSizeID
        { get; private set; }

        [JsonProperty]
        public string ECUniqueId
        { get; private set; }

        [JsonProperty]
        public List<LegacyAttachmentDescriptor> Attachments
        {
            get { return _attachments; }
        }

        [JsonProperty]
        public bool IsInventoryCosted { get; private set; }

        #endregion
        
        #region Static Methods
    
        /// <summary>
        /// Returns a JSON ready object by the filter criteria.  If the category is a Service, the key in the Dictionary will be the private supplier
        /// otherwise, the key will be the genericsupplier (for rolls and items).
        /// </summary>
        /// <param name="queryParameters"></param>
        public static List<ProductWithColors> Query(QueryParameters queryParameters, bool includeAttachments)
        {
            // The summary describes the dictionary keys. In the inventory category each product
            // becomes its own object. In any other category each group becomes one object, whose
            // first product supplies the fields and whose remaining products become colors.
            List<ProductWithColors> returnValue = new List<ProductWithColors>();

            // One call returns the products already grouped, and every grouping decision below
            // follows from those keys.
            Dictionary<string, List<Core.Api.Products.Product>> unserializedDictionary = Core.Api.Products.Product.QueryProductsColors(queryParameters);

            // Category is compared with == on strings, which is ordinal and case-sensitive. A
            // category that differs from the inventory name only in letter case therefore takes
            // the grouped path.
            if(queryParameters.Category == ParameterNames.INVENTORY.Name())
            {
                // Only the list under the inventory name is read, and the indexer throws
                // KeyNotFoundException if that key is absent.
                foreach (Core.Api.Products.Product p in unserializedDictionary[ParameterNames.INVENTORY.Name()])
                {
                    returnValue.Add(new ProductWithColors(p, includeAttachments));
                }           
            }
            else
            {
                foreach (KeyValuePair<string, List<Core.Api.Products.Product>> kvp in unserializedDictionary)
                {
                    // Grouped construction throws for any group whose list is empty, because the
                    // first element is read unconditionally.
                    returnValue.Add(new ProductWithColors(kvp, includeAttachments));
                }
            }
            return returnValue;
        }

        public static ProductWithColors GetProductService(int seqNum, int colorSeqNum, bool includeAttachments)
        {
            // Returns null when the core lookup finds nothing. With null filters, SearchBy.Name
            // and activeOnly false, a product that is neither inventory nor service gets every one
            // of its colors, inactive ones included, from a fresh query.
            Core.Api.Products.Product p = Core.Api.Products.Product.GetProductService(seqNum, colorSeqNum);
            if (p != null)
            {
                return new ProductWithColors(p, null, null, SearchBy.Name, false, includeAttachments);
            }

            return null;
        }

        public static List<ProductWithColors> GetProducts(List<int> seqNums, bool includeAttachments)
        {
            List <ProductWithColors> products = new List<ProductWithColors>();
            // One core call fetches all the records, but each one that is neither inventory nor
            // service runs its own ColorLookup, so n such records mean n extra queries. Output
            // follows the order the core call returns.
            List<Core.Api.Products.Product> ips = Core.Api.Products.Product.GetProductsServices(seqNums);
            foreach (Core.Api.Products.Product ip in ips)
            {
                products.Add(new ProductWithColors(ip, null, null, SearchBy.Name, false, includeAttachments));
            }

            return products;
        }

        /// <summary>
        /// Returns inventory by barcode, the object is first necessary for the RecentProducts JSON
        /// </summary>
        /// <param name="barcode">string</param>
        /// <returns></returns>
        public static ProductWithColors GetProductForBarcode(string barcode, bool includeAttachments)
        {
            ProductWithColors returnValue = null;
            List<Core.Api.Products.Product> Products = Core.Api.Products.Product.GetProductForBarcode(barcode);
            // Zero matches returns null. The single-entry dictionary reuses the grouping
            // constructor, so the first barcode match supplies the fields and any further matches
            // become extra colors; the loop body runs exactly once.
            if (Products.Count > 0)
            {
                //to mimics the above dictionaries
                Dictionary<string, List<Core.Api.Products.Product>> d = new Dictionary<string, List<Core.Api.Products.Product>>();
                d.Add("tmp", Products);

                foreach(KeyValuePair<string, List<Core.Api.Products.Product>> a in d)
                {
                    returnValue = new ProductWithColors(a, includeAttachments);
                }
            }
            return returnValue;
        }

        public static ProductWithColors GetInventory(int seqNum, int sysRefNum, bool includeAttachments)
        {
            // Returns null when nothing is found. For an inventory record the filtering
            // constructor skips ColorLookup, so Colors stays empty.
            Core.Api.Products.Product p = Core.Api.Products.Product.GetInventory(seqNum, sysRefNum);
            if (p != null)
            {
                return new ProductWithColors(p, null, null, SearchBy.Name, false, includeAttachments);
            }

            return null;
        }
        
        /// <summary>
        /// Retrieves products that have not been measured or products that need to be measured (depending on the measureproductflag). 
        /// </summary>
        /// <param name="measureProductFlag"></param>
        /// <returns></returns>
        public static List<ProductWithColors> GetMeasureProducts(MeasureStatusFlag measureProductFlag, bool includeAttachments)
        {
            List<ProductWithColors> products = new List<ProductWithColors>();
            // Rows that share a SeqNum are folded into one object: the first row builds it and
            // later rows append a ColorEntry. For example, rows with SeqNums 5, 5 and 8 give two
            // objects, and the object for 5 gets the second row appended to its Colors.
            Dictionary<int, ProductWithColors> productHash = new Dictionary<int, ProductWithColors>();

            foreach (Core.Api.Products.Product p in Core.Api.Products.Product.GetMeasureProducts(measureProductFlag))
            {
                if(!productHash.ContainsKey(p.SeqNum))
                {
                    productHash.Add(p.SeqNum, new ProductWithColors(p, includeAttachments));
                }
                else
                {
                    //Multiple colors in the product's price level - we need to add the additional rows to the same product.
                    productHash[p.SeqNum].Colors.Add(new ColorEntry(p, includeAttachments));
                }
            }

            // The grouped objects are copied into a list for the return type; no sorting is
            // applied.
            foreach (KeyValuePair<int, ProductWithColors> kvp in productHash)
            {
                products.Add(kvp.Value);
            }

            return products;
        }

        #endregion
        
        #region Public Methods

        public override string ToString()
        {
            // Joins style and color with a space, then trims. A style of Oak with an empty color
            // yields Oak, and if both are empty the result is an empty string.
            return (_style + " " + _color).Trim();
        }
        
        public override bool Equals(object obj)
        {
            // Equality depends only on SeqNum. Two inventory rolls that share a SeqNum but differ
            // in SysRefNum compare equal, and so do objects with different colors; this affects
            // Contains, Distinct and dictionary keys.
            return obj != null && obj is ProductWithColors && ((ProductWithColors)obj).SeqNum == _seqNum;
        }

        public override int GetHashCode()
        {
            // Hashes the same SeqNum that Equals compares, so equal objects share a hash. SeqNum
            // is assigned only in constructors, so the hash stays stable for the object's
            // lifetime.
            return _seqNum.GetHashCode();
        }

        #endregion
    }
}
