/*
 * Exposes per-user pricing and tagging options as typed properties, each backed by a stored entry
 * that the AbstractSettings base reads with Get and writes with Set. Two options, UseAllPromoCost
 * and IgnoreBuilderMinPriceCode, go through GetPosConfig and SetPosConfig with PosEqu keys
 * instead. Every property caches its value in a nullable field, where null means "not loaded yet".
 * The first read fetches the value from the store with a default, and later reads return the
 * cached copy. Setters write first and refresh the cache only when the write reports success.
 * Reset, which the constructor also calls, nulls every cache field so each property reloads on its
 * next read.
 */
using Zenlavo.Model.Flags;

namespace Zenlavo.Settings
{
    /// <summary>
    /// Every Get and Set call here uses the name "cca_pricing_tagging", with a group and a key
    /// after it. The groups are "Settings", "Private", "PrintMessages" and one group per item or
    /// roll option. In each property the getter and setter pass the same group and key; if they
    /// drifted apart, a written value would not be read back.
    /// </summary>
    public class PricingTaggingSettings
        : AbstractSettings
    {

        /// <summary>
        /// The user name goes straight to the base class. Reset then leaves every cache field null,
        /// so nothing is read from the store until a property is first used.
        /// </summary>
        internal PricingTaggingSettings(string username) : base(username)
        {
            Reset();
        }

        /// <summary>
        /// Drops all cached values without writing anything, so the stored entries are unchanged
        /// and the next read of each property goes back to Get or GetPosConfig. For example, after
        /// ShowBackground has been read once, Reset sets _showBackground to null, and the following
        /// read calls Get again. A new property added to this class needs its field nulled here
        /// too; otherwise Reset would leave it returning its old cached value.
        /// </summary>
        public override void Reset()
        {
            // General options: two display flags, the two values held through GetPosConfig, and
            // the default store number.
            _showBackground = null;
            _centerFeedPrinter = null;
            _useAllPromoCost = null;
            _ignoreBuilderMinPriceCode = null;
            _defaultStore = null;

            // The Excel export options and the first of the "PrintMessages" texts.
            _excelPriceListFormat= null;
            _runExcelAfterExport= null;
            _excelPriceListMarkAsPrinted= null;
            _ccaEveryDayRugTagUM1= null;

            // Item option caches. Their keys start with PSItem, which sets them apart from the
            // PSRoll fields below even where both use the same group.
            _psItemchkCollection = null;
            _psItemchkUserLabel= null;
            _psItemchkTransDate= null;

            _psItemoptLabelToPrint= null;
            _psItemoptPkgInfo= null;
            _psItemoptItemName= null;
            _psItemoptStandardPrice= null;
            _psItemoptSpecialPrice= null;

            // Roll option caches, the PSRoll counterparts of the item fields above.
            _psRollchkPrivStyle = null;
            _psRollchkFiber= null;
            _psRollchkUserLabel= null;
            _psRollchkPriceComparison= null;
            _psRollchkWidth= null;
            _psRollchkTransDate= null;
            _psRolloptLabelToPrint= null;
            _psRolloptStandardPrice= null;
            _psRolloptSpecialPrice= null;

            // Message text caches for the properties in the Wood region, in UM1/UM2 pairs.
            _faWoodEveryDayLargeUM1= null;
            _faWoodEveryDayLargeUM2= null;
            _faWoodSaleLargeUM1=null;
            _faWoodSaleLargeUM2=null;
            _faWoodEveryDaySmallUM1= null;
            _faWoodEveryDaySmallUM2= null;
            _faWoodSaleSmallUM1=null;
            _faWoodSaleSmallUM2=null;

            // Message text and message type caches. The int? type fields follow the same
            // null-means-unloaded rule as the bool? flags.
            _c13_5x2EveryDayUM1= null;
            _c13_5x2EveryDayUMType= null;
            _c13_5x2SaleUM1= null;
            _c13_5x2SaleUMType= null;
            _ccaSaleRugTagUM1= null;
            _ccaEveryDayLargeUM1Old= null;
            _ccaEveryDayLargeUM2Old= null;

            // Message and type caches for the Area Rug region, including the fA5x7_5 and C16x10_25
            // entries.
            _fa3_5x2EveryDayUM1= null;
            _fa3_5x2EveryDayUMType= null;
            _fa5x7_5EveryDayUM1= null;
            _fa5x7_5EveryDayUMType= null;
            _fa5x7_5SaleUM1= null;
            _fa5x7_5SaleUMType= null;
            _c16x10_25EverydayUM1= null;
            _c16x10_25EverydayUMType= null;
            _c16x10_25SaleUM1= null;
            _c16x10_25SaleUMType= null;
            _fa3_5x2SaleUM1= null;
            _fa3_5x2SaleUMType= null;

            // Carpet and small-size message caches; each one is reset on its own, just like the
            // Wood ones.
            _faCarpetSaleLargeUM1= null;
            _faCarpetSaleLargeUM2= null;
            _faEveryDaySmallUM1= null;
            _faEveryDaySmallUM2= null;

            _faCarpetEveryDayLargeUM1= null;
            _faCarpetEveryDayLargeUM2= null;
            _faSaleSmallUM1= null;
            _faSaleSmallUM2= null;

            // Caches for the six message properties whose names end in Old.
            _ccaSaleSmallUM1Old=null;
            _ccaSaleSmallUM2Old=null;
            _ccaSaleLargeUM1Old=null;
            _ccaSaleLargeUM2Old=null;
            _ccaEveryDaySmallUM1Old=null;
            _ccaEveryDaySmallUM2Old=null;

            // Laminate small-size message caches.
            _faLamSaleSmallUM1=null;
            _faLamSaleSmallUM2=null;
            _faLamEveryDaySmallUM1=null;
            _faLamEveryDaySmallUM2=null;

            // Ceramic small-size sale message caches.
            _faCerSaleSmallUM1=null;
            _faCerSaleSmallUM2=null;

            // Large-size ceramic and laminate message caches and the remaining small ceramic pair,
            // all belonging to the Ceramic region.
            _faCeramicEveryDayLargeUM1= null;
            _faCeramicEveryDayLargeUM2= null;
            _faLaminateSaleLargeUM1= null;
            _faLaminateSaleLargeUM2= null;

            _faEveryDayCerSmallUM1= null;
            _faEveryDayCerSmallUM2= null;
            _faCeramicSaleLargeUM1= null;
            _faCeramicSaleLargeUM2= null;

            _faLaminateEveryDayLargeUM1= null;
            _faLaminateEveryDayLargeUM2= null;
        }

        #region setting properties

        /// <summary>
        /// Reads the key "ShowBackGround" in the "Settings" group. The capital G in the key differs
        /// from the property name, and the getter and setter must keep that exact spelling. This is
        /// the only flag in the class that passes true as its default; all the others pass false.
        /// </summary>
        public bool ShowBackground
        {
            get
            {
                // HasValue is false before the first read and after Reset. In that case Get is
                // called once and its result is cached; a second read finds HasValue true and
                // returns the cached value without calling Get.
                if (!_showBackground.HasValue)
                {
                    _showBackground = Get("cca_pricing_tagging", "Settings", "ShowBackGround", true);
                }
                return _showBackground.Value;
            }
            set
            {
                // The flag is stored as the int 1 or 0, not as a bool. The cache changes only if
                // Set returns true. After a failed write the getter keeps returning the earlier
                // value, or reloads the stored one if nothing was cached yet.
                if (Set("cca_pricing_tagging", "Settings", "ShowBackGround", value ? 1 : 0))
                {
                    _showBackground = value;
                }
            }
        }
        /// <summary>
        /// Null until the first read or after Reset; otherwise it holds the last value loaded or
        /// successfully written.
        /// </summary>
        private bool? _showBackground;

        /// <summary>
        /// Same load-once-then-cache pattern as ShowBackground, also in the "Settings" group, but
        /// it passes false as the default. It is written as 1 or 0.
        /// </summary>
        public bool CenterFeedPrinter
        {
            get
            {
                if (!_centerFeedPrinter.HasValue)
                {
                    // Key and group match those in the setter below, so a successful write is what
                    // the next cold read will find.
                    _centerFeedPrinter = Get("cca_pricing_tagging", "Settings", "CenterFeedPrinter",false);
                }
                return _centerFeedPrinter.Value;
            }
            set
            {
                if (Set("cca_pricing_tagging", "Settings", "CenterFeedPrinter", value ? 1 : 0))
                {
                    _centerFeedPrinter = value;
                }
            }
        }
        private bool? _centerFeedPrinter;

        /// <summary>
        /// Unlike the named entries, this option is read and written through GetPosConfig and
        /// SetPosConfig with the PosEqu.PT_UseAllPromoCost key. It passes 0 as the default on the
        /// first read.
        /// </summary>
        public int UseAllPromoCost
        {
            get
            {
                if (!_useAllPromoCost.HasValue)
                {
                    _useAllPromoCost = GetPosConfig(PosEqu.PT_UseAllPromoCost, 0);
                }
                return _useAllPromoCost.Value;
            }
            set
            {
                // The number is sent as text through ToString; for example, 2 is written as "2".
                // IgnoreBuilderMinPriceCode below passes its 1 or 0 as an int instead. In both
                // cases the cache changes only when SetPosConfig returns true.
                if (SetPosConfig(PosEqu.PT_UseAllPromoCost,value.ToString()))
                {
                    _useAllPromoCost = value;
                }
            }
        }
        /// <summary>
        /// Cache for the config-backed int; null until it has been read or set.
        /// </summary>
        private int? _useAllPromoCost;

        /// <summary>
        /// The second option held through GetPosConfig, keyed by
        /// PosEqu.PT_IgnoreBuilder_MinPriceCode. It is read with false as the bool default but
        /// written as the int 1 or 0.
        /// </summary>
        public bool IgnoreBuilderMinPriceCode
        {
            get
            {
                if (!_ignoreBuilderMinPriceCode.HasValue)
                {
                    _ignoreBuilderMinPriceCode = GetPosConfig(PosEqu.PT_IgnoreBuilder_MinPriceCode, false);
                }
                return _ignoreBuilderMinPriceCode.Value;
            }
            set
            {
                if (SetPosConfig(PosEqu.PT_IgnoreBuilder_MinPriceCode, value ? 1 : 0))
                {
                    _ignoreBuilderMinPriceCode = value;
                }
            }
        }
        private bool? _ignoreBuilderMinPriceCode;
        /// <summary>
        /// Kept in the "Private" group. It passes -1 as the default, while the other int options
        /// here pass 0 or 2. The setter writes whatever int it receives, with no range check.
        /// </summary>
        public int DefaultStore
        {
            get
            {
                if (!_defaultStore.HasValue)
                {
                    // On a cold read the result of this Get call is cached, so later reads never
                    // see a change made to the store by anything else until Reset is called.
                    _defaultStore = Get("cca_pricing_tagging", "Private", "DefaultStore", -1);
                }
                return _defaultStore.Value;
            }
            set
            {
                if (Set("cca_pricing_tagging", "Private", "DefaultStore", value))
                {
                    _defaultStore = value;
                }
            }
        }
        private int? _defaultStore;
        /// <summary>
        /// String options use null rather than HasValue as their "not loaded" marker. This one
        /// passes "" as the default. If a caller sets null and Set succeeds, the field becomes null
        /// again, so the next read calls Get instead of returning a cached value.
        /// </summary>
        public string ExcelPriceListFormat
        {
            get
            {
                if (_excelPriceListFormat == null)
                {
                    _excelPriceListFormat = Get("cca_pricing_tagging", "Private", "ExcelPriceListFormat", "");
                }
                return _excelPriceListFormat;
            }
            set
            {
                if (Set("cca_pricing_tagging", "Private", "ExcelPriceListFormat", value))
                {
                    _excelPriceListFormat = value;
                }
            }
        }
        /// <summary>
        /// Null means unloaded here, so a stored or written null cannot stay cached; it is fetched
        /// again on each read.
        /// </summary>
        private string _excelPriceListFormat;

        /// <summary>
        /// A flag in the "Private" group with a default of false, written as 1 or 0. The cache is
        /// updated only after Set succeeds.
        /// </summary>
        public bool RunExcelAfterExport
        {
            get
            {
                if (!_runExcelAfterExport.HasValue)
                {
                    _runExcelAfterExport = Get("cca_pricing_tagging", "Private", "RunExcelAfterExport",false);
                }
                return _runExcelAfterExport.Value;
            }
            set
            {
                if (Set("cca_pricing_tagging", "Private", "RunExcelAfterExport", value ? 1 : 0))
                {
                    _runExcelAfterExport = value;
                }
            }
        }
        private bool? _runExcelAfterExport;

        /// <summary>
        /// Another "Private" flag, with a default of false. Like the others it is stored as an int,
        /// so the 1 or 0 written by the setter is what Get later turns back into a bool.
        /// </summary>
        public bool ExcelPriceListMarkAsPrinted
        {
            get
            {
                if (!_excelPriceListMarkAsPrinted.HasValue)
                {
                    _excelPriceListMarkAsPrinted = Get("cca_pricing_tagging", "Private", "ExcelPriceListMarkAsPrinted", false);
                }
                return _excelPriceListMarkAsPrinted.Value;
            }
            set
            {
                if (Set("cca_pricing_tagging", "Private", "ExcelPriceListMarkAsPrinted", value ? 1 : 0))
                {
                    _excelPriceListMarkAsPrinted = value;
                }
            }
        }
        private bool? _excelPriceListMarkAsPrinted;

        /// <summary>
        /// The first of many "PrintMessages" texts. Each one reads and writes its own key in that
        /// group with "" as the default. Each is cached on its own, so changing one message never
        /// reloads another.
        /// </summary>
        public string CCAEveryDayRugTagUM1
        {
            get
            {
                if (_ccaEveryDayRugTagUM1 == null)
                {
                    _ccaEveryDayRugTagUM1 = Get("cca_pricing_tagging", "PrintMessages", "CCAEveryDayRugTagUM1", "");
                }
                return _ccaEveryDayRugTagUM1;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "CCAEveryDayRugTagUM1", value))
                {
                    _ccaEveryDayRugTagUM1 = value;
                }
            }
        }
        private string _ccaEveryDayRugTagUM1;
        #region Item
        /// <summary>
        /// Item options each sit in their own group ("Collection", "UserLabel", "TransDate" and so
        /// on) under a key starting with PSItem. The roll options below reuse several of these
        /// groups but use PSRoll keys, so each pair stays as two separate entries.
        /// </summary>
        public bool PSItemchkCollection
        {
            get
            {
                if (!_psItemchkCollection.HasValue)
                {
                    _psItemchkCollection = Get("cca_pricing_tagging", "Collection", "PSItemchkCollection", false);
                }
                return _psItemchkCollection.Value;
            }
            set
            {
                if (Set("cca_pricing_tagging", "Collection", "PSItemchkCollection", value ? 1 : 0))
                {
                    _psItemchkCollection = value;
                }
            }
        }
        private bool? _psItemchkCollection;

        /// <summary>
        /// Shares the "UserLabel" group with PSRollchkUserLabel; only the key tells the two apart.
        /// </summary>
        public bool PSItemchkUserLabel
        {
            get
            {
                if (!_psItemchkUserLabel.HasValue)
                {
                    // A cold read passes false as the default; once cached, the value holds until
                    // a successful set or Reset.
                    _psItemchkUserLabel = Get("cca_pricing_tagging", "UserLabel", "PSItemchkUserLabel",false );
                }
                return _psItemchkUserLabel.Value;
            }
            set
            {
                if (Set("cca_pricing_tagging", "UserLabel", "PSItemchkUserLabel", value ? 1 : 0))
                {
                    _psItemchkUserLabel=value;
                }
            }
        }
        private bool? _psItemchkUserLabel;

        /// <summary>
        /// Shares the "TransDate" group with PSRollchkTransDate, under its own PSItem key. It
        /// defaults to false and is stored as 1 or 0.
        /// </summary>
        public bool PSItemchkTransDate
        {
            get
            {
                if (!_psItemchkTransDate.HasValue)
                {
                    _psItemchkTransDate = Get("cca_pricing_tagging", "TransDate", "PSItemchkTransDate", false);
                }
                return _psItemchkTransDate.Value;
            }
            set
            {
                if (Set("cca_pricing_tagging", "TransDate", "PSItemchkTransDate", value ? 1 : 0))
                {
                    _psItemchkTransDate = value;
                }
            }
        }
        private bool? _psItemchkTransDate;

        /// <summary>
        /// An int option in the "LabelToPrint" group that passes 0 as the default. The setter
        /// passes the int straight to Set, without the ToString step some message type setters use.
        /// </summary>
        public int PSItemoptLabelToPrint
        {
            get
            {
                if (!_psItemoptLabelToPrint.HasValue)
                {
                    _psItemoptLabelToPrint = Get("cca_pricing_tagging", "LabelToPrint", "PSItemoptLabelToPrint",0);
                }
                return _psItemoptLabelToPrint.Value;
            }
            set
            {
                if (Set("cca_pricing_tagging", "LabelToPrint", "PSItemoptLabelToPrint", value))
                {
                    _psItemoptLabelToPrint = value;
                }
            }
        }
        private int? _psItemoptLabelToPrint;

        /// <summary>
        /// Int option in its own "PkgInfo" group, default 0. Any int given to the setter is written
        /// as is and, if Set succeeds, cached as is.
        /// </summary>
        public int PSItemoptPkgInfo
        {
            get
            {
                if (!_psItemoptPkgInfo.HasValue)
                {
                    _psItemoptPkgInfo = Get("cca_pricing_tagging", "PkgInfo", "PSItemoptPkgInfo",0);
                }
                return _psItemoptPkgInfo.Value;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PkgInfo", "PSItemoptPkgInfo", value))
                {
                    _psItemoptPkgInfo = value;
                }
            }
        }
        private int? _psItemoptPkgInfo;

        /// <summary>
        /// Int option in the "ItemName" group, default 0, written and cached the same way as
        /// PSItemoptPkgInfo.
        /// </summary>
        public int PSItemoptItemName
        {
            get
            {
                if (!_psItemoptItemName.HasValue)
                {
                    _psItemoptItemName = Get("cca_pricing_tagging", "ItemName", "PSItemoptItemName",0);
                }
                return _psItemoptItemName.Value;
            }
            set
            {
                if (Set("cca_pricing_tagging", "ItemName", "PSItemoptItemName", value))
                {
                    _psItemoptItemName = value;
                }
            }
        }
        private int? _psItemoptItemName;

        /// <summary>
        /// Unlike the message texts, this string option passes "EveryDayPrice" as its default
        /// rather than "". The other three price options, including the roll ones, pass the same
        /// text.
        /// </summary>
        public string PSItemoptStandardPrice
        {
            get
            {
                if (_psItemoptStandardPrice == null)
                {
                    _psItemoptStandardPrice = Get("cca_pricing_tagging", "StandardPrice", "PSItemoptStandardPrice", "EveryDayPrice");
                }
                return _psItemoptStandardPrice;
            }
            set
            {
                if (Set("cca_pricing_tagging", "StandardPrice", "PSItemoptStandardPrice", value))
                {
                    _psItemoptStandardPrice = value;
                }
            }
        }
        private string _psItemoptStandardPrice;

        /// <summary>
        /// Lives in the "SpecialPrice" group but passes the same "EveryDayPrice" default as the
        /// standard price option. The setter accepts any string, and a successful write of null
        /// empties the cache again.
        /// </summary>
        public string PSItemoptSpecialPrice
        {
            get
            {
                if (_psItemoptSpecialPrice == null)
                {
                    _psItemoptSpecialPrice = Get("cca_pricing_tagging", "SpecialPrice", "PSItemoptSpecialPrice", "EveryDayPrice");
                }
                return _psItemoptSpecialPrice;
            }
            set
            {
                if (Set("cca_pricing_tagging", "SpecialPrice", "PSItemoptSpecialPrice", value))
                {
                    _psItemoptSpecialPrice = value;
                }
            }
        }
        private string _psItemoptSpecialPrice;

        #endregion

        #region Rolll

        /// <summary>
        /// The group is "PrivateStyle" while the key ends in PrivStyle. Both names must stay as
        /// written in the getter and the setter so that they address the same entry.
        /// </summary>
        public bool PSRollchkPrivStyle
        {
            get
            {
                if (!_psRollchkPrivStyle.HasValue)
                {
                    _psRollchkPrivStyle = Get("cca_pricing_tagging", "PrivateStyle", "PSRollchkPrivStyle",false);
                }
                return _psRollchkPrivStyle.Value;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrivateStyle", "PSRollchkPrivStyle", value ? 1 : 0))
                {
                    _psRollchkPrivStyle = value;
                }
            }
        }
        private bool? _psRollchkPrivStyle;

        /// <summary>
        /// Roll-only flag in the "Fiber" group. It defaults to false and is stored as 1 or 0.
        /// </summary>
        public bool PSRollchkFiber
        {
            get
            {
                if (!_psRollchkFiber.HasValue)
                {
                    _psRollchkFiber = Get("cca_pricing_tagging", "Fiber", "PSRollchkFiber",false);
                }
                return _psRollchkFiber.Value;
            }
            set
            {
                if (Set("cca_pricing_tagging", "Fiber", "PSRollchkFiber", value ? 1 : 0))
                {
                    _psRollchkFiber = value;
                }
            }
        }
        private bool? _psRollchkFiber;

        /// <summary>
        /// Counterpart of PSItemchkUserLabel in the shared "UserLabel" group, told apart by its
        /// PSRoll key.
        /// </summary>
        public bool PSRollchkUserLabel
        {
            get
            {
                if (!_psRollchkUserLabel.HasValue)
                {
                    _psRollchkUserLabel = Get("cca_pricing_tagging", "UserLabel", "PSRollchkUserLabel",false);
                }
                return _psRollchkUserLabel.Value;
            }
            set
            {
                if (Set("cca_pricing_tagging", "UserLabel", "PSRollchkUserLabel", value ? 1 : 0))
                {
                    _psRollchkUserLabel = value;
                }
            }
        }
        private bool? _psRollchkUserLabel;

        /// <summary>
        /// Roll-only flag in the "PriceComparison" group. It defaults to false, and the cache
        /// changes only after Set returns true.
        /// </summary>
        public bool PSRollchkPriceComparison
        {
            get
            {
                if (!_psRollchkPriceComparison.HasValue)
                {
                    _psRollchkPriceComparison = Get("cca_pricing_tagging", "PriceComparison", "PSRollchkPriceComparison", false);
                }
                return _psRollchkPriceComparison.Value;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PriceComparison", "PSRollchkPriceComparison", value ? 1 : 0))
                {
                    _psRollchkPriceComparison = value;
                }
            }
        }
        private bool? _psRollchkPriceComparison;

        /// <summary>
        /// Roll-only flag in the "Width" group with the same false default and 1 or 0 storage as
        /// the other roll checks.
        /// </summary>
        public bool PSRollchkWidth
        {
            get
            {
                if (!_psRollchkWidth.HasValue)
                {
                    _psRollchkWidth = Get("cca_pricing_tagging", "Width", "PSRollchkWidth",false);
                }
                return _psRollchkWidth.Value;
            }
            set
            {
                if (Set("cca_pricing_tagging", "Width", "PSRollchkWidth", value ? 1 : 0))
                {
                    _psRollchkWidth = value;
                }
            }
        }
        private bool? _psRollchkWidth;

        /// <summary>
        /// Counterpart of PSItemchkTransDate in the shared "TransDate" group, under its PSRoll key.
        /// </summary>
        public bool PSRollchkTransDate
        {
            get
            {
                if (!_psRollchkTransDate.HasValue)
                {
                    _psRollchkTransDate = Get("cca_pricing_tagging", "TransDate", "PSRollchkTransDate",false);
                }
                return _psRollchkTransDate.Value;
            }
            set
            {
                if (Set("cca_pricing_tagging", "TransDate", "PSRollchkTransDate", value ? 1 : 0))
                {
                    _psRollchkTransDate = value;
                }
            }
        }
        private bool? _psRollchkTransDate;

        /// <summary>
        /// Counterpart of PSItemoptLabelToPrint in the "LabelToPrint" group, passing 0 as its
        /// default. The int is written without conversion.
        /// </summary>
        public int PSRolloptLabelToPrint
        {
            get
            {
                if (!_psRolloptLabelToPrint.HasValue)
                {
                    _psRolloptLabelToPrint = Get("cca_pricing_tagging", "LabelToPrint", "PSRolloptLabelToPrint",0);
                }
                return _psRolloptLabelToPrint.Value;
            }
            set
            {
                if (Set("cca_pricing_tagging", "LabelToPrint", "PSRolloptLabelToPrint", value))
                {
                    _psRolloptLabelToPrint=value;
                }
            }
        }
        private int? _psRolloptLabelToPrint;

        /// <summary>
        /// Roll counterpart of PSItemoptStandardPrice, with the same "EveryDayPrice" default in the
        /// shared "StandardPrice" group.
        /// </summary>
        public string PSRolloptStandardPrice
        {
            get
            {
                if (_psRolloptStandardPrice == null)
                {
                    _psRolloptStandardPrice = Get("cca_pricing_tagging", "StandardPrice", "PSRolloptStandardPrice", "EveryDayPrice");
                }
                return _psRolloptStandardPrice;
            }
            set
            {
                if (Set("cca_pricing_tagging", "StandardPrice", "PSRolloptStandardPrice", value))
                {
                    _psRolloptStandardPrice = value;
                }
            }
        }
        private string _psRolloptStandardPrice;

        /// <summary>
        /// Roll counterpart of PSItemoptSpecialPrice in the "SpecialPrice" group, also passing
        /// "EveryDayPrice" as its default.
        /// </summary>
        public string PSRolloptSpecialPrice
        {
            get
            {
                if (_psRolloptSpecialPrice == null)
                {
                    _psRolloptSpecialPrice = Get("cca_pricing_tagging", "SpecialPrice", "PSRolloptSpecialPrice", "EveryDayPrice");
                }
                return _psRolloptSpecialPrice;
            }
            set
            {
                if (Set("cca_pricing_tagging", "SpecialPrice", "PSRolloptSpecialPrice", value))
                {
                    _psRolloptSpecialPrice = value;
                }
            }
        }
        private string _psRolloptSpecialPrice;

        #endregion

        #region titles

        #region Default

        #region Wood

        /// <summary>
        /// Wood message texts come in UM1/UM2 pairs for each everyday or sale and large or small
        /// combination, eight keys in all under "PrintMessages". Each has its own cache field, so
        /// setting one leaves the others untouched.
        /// </summary>
        public string FAWoodEveryDayLargeUM1
        {
            get
            {
                if (_faWoodEveryDayLargeUM1 == null)
                {
                    _faWoodEveryDayLargeUM1 = Get("cca_pricing_tagging", "PrintMessages", "FAWoodEveryDayLargeUM1", "");
                }
                return _faWoodEveryDayLargeUM1;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FAWoodEveryDayLargeUM1", value))
                {
                    _faWoodEveryDayLargeUM1 = value;
                }
            }
        }
        private string _faWoodEveryDayLargeUM1;

        /// <summary>
        /// Second line of the everyday large wood pair; its "" default and caching work the same
        /// way as UM1.
        /// </summary>
        public string FAWoodEveryDayLargeUM2
        {
            get
            {
                if (_faWoodEveryDayLargeUM2 == null)
                {
                    _faWoodEveryDayLargeUM2 = Get("cca_pricing_tagging", "PrintMessages", "FAWoodEveryDayLargeUM2", "");
                }
                return _faWoodEveryDayLargeUM2;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FAWoodEveryDayLargeUM2", value))
                {
                    _faWoodEveryDayLargeUM2 = value;
                }
            }
        }
        private string _faWoodEveryDayLargeUM2;

        /// <summary>
        /// First line of the sale large wood pair. The key matches the property name exactly.
        /// </summary>
        public string FAWoodSaleLargeUM1
        {
            get
            {
                if (_faWoodSaleLargeUM1 == null)
                {
                    _faWoodSaleLargeUM1 = Get("cca_pricing_tagging", "PrintMessages", "FAWoodSaleLargeUM1", "");
                }
                return _faWoodSaleLargeUM1;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FAWoodSaleLargeUM1", value))
                {
                    _faWoodSaleLargeUM1 = value;
                }
            }
        }
        private string _faWoodSaleLargeUM1;

        /// <summary>
        /// Second line of the sale large wood pair. The cache is refreshed only after a successful
        /// write.
        /// </summary>
        public string FAWoodSaleLargeUM2
        {
            get
            {
                if (_faWoodSaleLargeUM2 == null)
                {
                    _faWoodSaleLargeUM2 = Get("cca_pricing_tagging", "PrintMessages", "FAWoodSaleLargeUM2", "");
                }
                return _faWoodSaleLargeUM2;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FAWoodSaleLargeUM2", value))
                {
                    _faWoodSaleLargeUM2 = value;
                }
            }
        }
        private string _faWoodSaleLargeUM2;

        /// <summary>
        /// First line of the everyday small wood pair.
        /// </summary>
        public string FAWoodEveryDaySmallUM1
        {
            get
            {
                if (_faWoodEveryDaySmallUM1 == null)
                {
                    _faWoodEveryDaySmallUM1 = Get("cca_pricing_tagging", "PrintMessages", "FAWoodEveryDaySmallUM1", "");
                }
                return _faWoodEveryDaySmallUM1;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FAWoodEveryDaySmallUM1", value))
                {
                    _faWoodEveryDaySmallUM1 = value;
                }
            }
        }
        private string _faWoodEveryDaySmallUM1;

        /// <summary>
        /// Second line of the everyday small wood pair; a null written here is fetched again on the
        /// next read.
        /// </summary>
        public string FAWoodEveryDaySmallUM2
        {
            get
            {
                if (_faWoodEveryDaySmallUM2 == null)
                {
                    _faWoodEveryDaySmallUM2 = Get("cca_pricing_tagging", "PrintMessages", "FAWoodEveryDaySmallUM2", "");
                }
                return _faWoodEveryDaySmallUM2;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FAWoodEveryDaySmallUM2", value))
                {
                    _faWoodEveryDaySmallUM2 = value;
                }
            }
        }
        private string _faWoodEveryDaySmallUM2;

        /// <summary>
        /// First line of the sale small wood pair.
        /// </summary>
        public string FAWoodSaleSmallUM1
        {
            get
            {
                if (_faWoodSaleSmallUM1 == null)
                {
                    _faWoodSaleSmallUM1 = Get("cca_pricing_tagging", "PrintMessages", "FAWoodSaleSmallUM1", "");
                }
                return _faWoodSaleSmallUM1;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FAWoodSaleSmallUM1", value))
                {
                    _faWoodSaleSmallUM1 = value;
                }
            }
        }
        private string _faWoodSaleSmallUM1;

        /// <summary>
        /// Last of the eight wood texts, and the last field nulled in Reset's wood block.
        /// </summary>
        public string FAWoodSaleSmallUM2
        {
            get
            {
                if (_faWoodSaleSmallUM2 == null)
                {
                    _faWoodSaleSmallUM2 = Get("cca_pricing_tagging", "PrintMessages", "FAWoodSaleSmallUM2", "");
                }
                return _faWoodSaleSmallUM2;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FAWoodSaleSmallUM2", value))
                {
                    _faWoodSaleSmallUM2 = value;
                }
            }
        }
        private string _faWoodSaleSmallUM2;

        #endregion

        #region 13x5-2


        /// <summary>
        /// Everyday message text for the C13_5x2 entries. It is paired with C13_5x2EveryDayUMType,
        /// an int that passes 2 as its default.
        /// </summary>
        public string C13_5x2EveryDayUM1
        {
            get
            {
                if (_c13_5x2EveryDayUM1 == null)
                {
                    _c13_5x2EveryDayUM1 = Get("cca_pricing_tagging", "PrintMessages", "C13_5x2EveryDayUM1", "");
                }
                return _c13_5x2EveryDayUM1;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "C13_5x2EveryDayUM1", value))
                {
                    _c13_5x2EveryDayUM1 = value;
                }
            }
        }
        private string _c13_5x2EveryDayUM1;

        /// <summary>
        /// Read through the int overload of Get with 2 as the default. The setter, however, passes
        /// value.ToString() and so goes through the string overload of Set. The FA3_5x2, fA5x7_5
        /// and C16x10_25 type setters pass the int itself.
        /// </summary>
        public int C13_5x2EveryDayUMType
        {
            get
            {
                if (!_c13_5x2EveryDayUMType.HasValue)
                {
                    _c13_5x2EveryDayUMType = Get("cca_pricing_tagging", "PrintMessages", "C13_5x2EveryDayUMType",2);
                }
                return _c13_5x2EveryDayUMType.Value;
            }
            set
            {
                // For example, setting 3 sends the text "3". Only if Set returns true does the
                // cache take the int 3.
                if (Set("cca_pricing_tagging", "PrintMessages", "C13_5x2EveryDayUMType", value.ToString()))
                {

                    _c13_5x2EveryDayUMType = value;
                }
            }
        }
        private int? _c13_5x2EveryDayUMType;

        /// <summary>
        /// Sale message text for the C13_5x2 entries, paired with C13_5x2SaleUMType.
        /// </summary>
        public string C13_5x2SaleUM1
        {
            get
            {
                if (_c13_5x2SaleUM1 == null)
                {
                    _c13_5x2SaleUM1 = Get("cca_pricing_tagging", "PrintMessages", "C13_5x2SaleUM1", "");
                }
                return _c13_5x2SaleUM1;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "C13_5x2SaleUM1", value))
                {
                    _c13_5x2SaleUM1 = value;
                }
            }
        }
        private string _c13_5x2SaleUM1;

        /// <summary>
        /// Sale counterpart of C13_5x2EveryDayUMType: it passes 2 as the default and is also
        /// written as text through ToString.
        /// </summary>
        public int C13_5x2SaleUMType
        {
            get
            {
                if (!_c13_5x2SaleUMType.HasValue)
                {
                    _c13_5x2SaleUMType = Get("cca_pricing_tagging", "PrintMessages", "C13_5x2SaleUMType", 2);
                }
                return _c13_5x2SaleUMType.Value;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "C13_5x2SaleUMType", value.ToString()))
                {
                    _c13_5x2SaleUMType = value;
                }
            }
        }
        private int? _c13_5x2SaleUMType;

        /// <summary>
        /// Sale counterpart of CCAEveryDayRugTagUM1. Both use "" as the default in "PrintMessages".
        /// </summary>
        public string CCASaleRugTagUM1
        {
            get
            {
                if (_ccaSaleRugTagUM1 == null)
                {
                    _ccaSaleRugTagUM1 = Get("cca_pricing_tagging", "PrintMessages", "CCASaleRugTagUM1", "");
                }
                return _ccaSaleRugTagUM1;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "CCASaleRugTagUM1", value))
                {
                    _ccaSaleRugTagUM1 = value;
                }
            }
        }
        private string _ccaSaleRugTagUM1;

        /// <summary>
        /// One of the message properties whose name and key both end in Old. It is stored under
        /// that exact key, separate from every other message key in this class.
        /// </summary>
        public string CCAEveryDayLargeUM1Old
        {
            get
            {
                if (_ccaEveryDayLargeUM1Old == null)
                {
                    _ccaEveryDayLargeUM1Old = Get("cca_pricing_tagging", "PrintMessages", "CCAEveryDayLargeUM1Old", "");
                }
                return _ccaEveryDayLargeUM1Old;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "CCAEveryDayLargeUM1Old", value))
                {
                    _ccaEveryDayLargeUM1Old = value;
                }
            }
        }
        private string _ccaEveryDayLargeUM1Old;

        /// <summary>
        /// Second line of the everyday large Old pair, with the "" default and the same caching as
        /// UM1.
        /// </summary>
        public string CCAEveryDayLargeUM2Old
        {
            get
            {
                if (_ccaEveryDayLargeUM2Old == null)
                {
                    _ccaEveryDayLargeUM2Old = Get("cca_pricing_tagging", "PrintMessages", "CCAEveryDayLargeUM2Old", "");
                }
                return _ccaEveryDayLargeUM2Old;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "CCAEveryDayLargeUM2Old", value))
                {
                    _ccaEveryDayLargeUM2Old = value;
                }
            }
        }
        private string _ccaEveryDayLargeUM2Old;

        #endregion

        #region Area Rug

        /// <summary>
        /// Everyday message text for the FA3_5x2 entries, paired with the type option that follows.
        /// </summary>
        public string FA3_5x2EveryDayUM1
        {
            get
            {
                if (_fa3_5x2EveryDayUM1 == null)
                {
                    _fa3_5x2EveryDayUM1 = Get("cca_pricing_tagging", "PrintMessages", "FA3_5x2EveryDayUM1", "");
                }
                return _fa3_5x2EveryDayUM1;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FA3_5x2EveryDayUM1", value))
                {
                    _fa3_5x2EveryDayUM1 = value;
                }
            }
        }
        private string _fa3_5x2EveryDayUM1;

        /// <summary>
        /// Passes 2 as its default, like the C13_5x2 types, but its setter passes the int straight
        /// to Set.
        /// </summary>
        public int FA3_5x2EveryDayUMType
        {
            get
            {
                if (!_fa3_5x2EveryDayUMType.HasValue)
                {
                    _fa3_5x2EveryDayUMType = Get("cca_pricing_tagging", "PrintMessages", "FA3_5x2EveryDayUMType",2);
                }
                return _fa3_5x2EveryDayUMType.Value;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FA3_5x2EveryDayUMType", value))
                {
                    _fa3_5x2EveryDayUMType = value;
                }
            }
        }
        private int? _fa3_5x2EveryDayUMType;

        /// <summary>
        /// The key is spelled "fA5x7_5EveryDayUM1", with a lowercase f, while the property name
        /// starts with FA. The same holds for the three fA5x7_5 entries that follow. Changing that
        /// spelling could point the property at a different stored entry.
        /// </summary>
        public string FA5x7_5EveryDayUM1
        {
            get
            {
                if (_fa5x7_5EveryDayUM1 == null)
                {
                    _fa5x7_5EveryDayUM1 = Get("cca_pricing_tagging", "PrintMessages", "fA5x7_5EveryDayUM1", "");
                }
                return _fa5x7_5EveryDayUM1;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "fA5x7_5EveryDayUM1", value))
                {
                    _fa5x7_5EveryDayUM1 = value;
                }
            }
        }
        private string _fa5x7_5EveryDayUM1;

        /// <summary>
        /// Type for the fA5x7_5 everyday message. It passes 2 as its default, uses the lowercase-f
        /// key, and writes its int directly.
        /// </summary>
        public int FA5x7_5EveryDayUMType
        {
            get
            {
                if (!_fa5x7_5EveryDayUMType.HasValue)
                {
                    _fa5x7_5EveryDayUMType = Get("cca_pricing_tagging", "PrintMessages", "fA5x7_5EveryDayUMType",2);
                }
                return _fa5x7_5EveryDayUMType.Value;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "fA5x7_5EveryDayUMType", value))
                {
                    _fa5x7_5EveryDayUMType = value;
                }
            }
        }
        private int? _fa5x7_5EveryDayUMType;

        /// <summary>
        /// Sale message text, also stored under a key that starts with lowercase "fA".
        /// </summary>
        public string FA5x7_5SaleUM1
        {
            get
            {
                if (_fa5x7_5SaleUM1 == null)
                {
                    _fa5x7_5SaleUM1 = Get("cca_pricing_tagging", "PrintMessages", "fA5x7_5SaleUM1", "");
                }
                return _fa5x7_5SaleUM1;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "fA5x7_5SaleUM1", value))
                {
                    _fa5x7_5SaleUM1 = value;
                }
            }
        }
        private string _fa5x7_5SaleUM1;

        /// <summary>
        /// Sale type for the fA5x7_5 entries: default 2, lowercase-f key, int written as is.
        /// </summary>
        public int FA5x7_5SaleUMType
        {
            get
            {
                if (!_fa5x7_5SaleUMType.HasValue)
                {
                    _fa5x7_5SaleUMType = Get("cca_pricing_tagging", "PrintMessages", "fA5x7_5SaleUMType",2);
                }
                return _fa5x7_5SaleUMType.Value;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "fA5x7_5SaleUMType", value))
                {
                    _fa5x7_5SaleUMType = value;
                }
            }
        }
        private int? _fa5x7_5SaleUMType;

        /// <summary>
        /// The name and key use "Everyday" with a lowercase d, unlike the "EveryDay" spelling
        /// elsewhere. The key matches the property name exactly.
        /// </summary>
        public string C16x10_25EverydayUM1
        {
            get
            {
                if (_c16x10_25EverydayUM1 == null)
                {
                    _c16x10_25EverydayUM1 = Get("cca_pricing_tagging", "PrintMessages", "C16x10_25EverydayUM1", "");
                }
                return _c16x10_25EverydayUM1;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "C16x10_25EverydayUM1", value))
                {
                    _c16x10_25EverydayUM1 = value;
                }
            }
        }
        private string _c16x10_25EverydayUM1;

        /// <summary>
        /// Type for the C16x10_25 everyday message. It passes 2 as its default and sets the int
        /// directly.
        /// </summary>
        public int C16x10_25EverydayUMType
        {
            get
            {
                if (!_c16x10_25EverydayUMType.HasValue)
                {
                    _c16x10_25EverydayUMType = Get("cca_pricing_tagging", "PrintMessages", "C16x10_25EverydayUMType",2);
                }
                return _c16x10_25EverydayUMType.Value;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "C16x10_25EverydayUMType", value))
                {
                    _c16x10_25EverydayUMType = value;
                }
            }
        }
        private int? _c16x10_25EverydayUMType;

        /// <summary>
        /// Sale message text for the C16x10_25 entries, with a "" default.
        /// </summary>
        public string C16x10_25SaleUM1
        {
            get
            {
                if (_c16x10_25SaleUM1 == null)
                {
                    _c16x10_25SaleUM1 = Get("cca_pricing_tagging", "PrintMessages", "C16x10_25SaleUM1", "");
                }
                return _c16x10_25SaleUM1;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "C16x10_25SaleUM1", value))
                {
                    _c16x10_25SaleUM1 = value;
                }
            }
        }
        private string _c16x10_25SaleUM1;

        /// <summary>
        /// Sale type for C16x10_25: default 2, written as an int, and cached only after Set
        /// succeeds.
        /// </summary>
        public int C16x10_25SaleUMType
        {
            get
            {
                if (!_c16x10_25SaleUMType.HasValue)
                {
                    _c16x10_25SaleUMType = Get("cca_pricing_tagging", "PrintMessages", "C16x10_25SaleUMType",2);
                }
                return _c16x10_25SaleUMType.Value;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "C16x10_25SaleUMType", value))
                {
                    _c16x10_25SaleUMType = value;
                }
            }
        }
        private int? _c16x10_25SaleUMType;

        /// <summary>
        /// Sale message text for FA3_5x2; the key matches the property name.
        /// </summary>
        public string FA3_5x2SaleUM1
        {
            get
            {
                if (_fa3_5x2SaleUM1 == null)
                {
                    _fa3_5x2SaleUM1 = Get("cca_pricing_tagging", "PrintMessages", "FA3_5x2SaleUM1", "");
                }
                return _fa3_5x2SaleUM1;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FA3_5x2SaleUM1", value))
                {
                    _fa3_5x2SaleUM1 = value;
                }
            }
        }
        private string _fa3_5x2SaleUM1;

        /// <summary>
        /// Sale type for FA3_5x2. It passes 2 as its default and writes the int directly, as the
        /// everyday one does.
        /// </summary>
        public int FA3_5x2SaleUMType
        {
            get
            {
                if (!_fa3_5x2SaleUMType.HasValue)
                {
                    _fa3_5x2SaleUMType = Get("cca_pricing_tagging", "PrintMessages", "FA3_5x2SaleUMType",2);
                }
                return _fa3_5x2SaleUMType.Value;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FA3_5x2SaleUMType", value))
                {
                    _fa3_5x2SaleUMType = value;
                }
            }
        }
        private int? _fa3_5x2SaleUMType;

        /// <summary>
        /// First line of the carpet large sale pair under "PrintMessages", with a "" default.
        /// </summary>
        public string FACarpetSaleLargeUM1
        {
            get
            {
                if (_faCarpetSaleLargeUM1 == null)
                {
                    _faCarpetSaleLargeUM1 = Get("cca_pricing_tagging", "PrintMessages", "FACarpetSaleLargeUM1", "");
                }
                return _faCarpetSaleLargeUM1;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FACarpetSaleLargeUM1", value))
                {
                    _faCarpetSaleLargeUM1 = value;
                }
            }
        }
        private string _faCarpetSaleLargeUM1;

        /// <summary>
        /// Second line of the carpet large sale pair.
        /// </summary>
        public string FACarpetSaleLargeUM2
        {
            get
            {
                if (_faCarpetSaleLargeUM2 == null)
                {
                    _faCarpetSaleLargeUM2 = Get("cca_pricing_tagging", "PrintMessages", "FACarpetSaleLargeUM2", "");
                }
                return _faCarpetSaleLargeUM2;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FACarpetSaleLargeUM2", value))
                {
                    _faCarpetSaleLargeUM2 = value;
                }
            }
        }
        private string _faCarpetSaleLargeUM2;

        /// <summary>
        /// Small everyday message with no material in its name or key. It is stored separately from
        /// the wood, laminate and ceramic small messages.
        /// </summary>
        public string FAEveryDaySmallUM1
        {
            get
            {
                if (_faEveryDaySmallUM1 == null)
                {
                    _faEveryDaySmallUM1 = Get("cca_pricing_tagging", "PrintMessages", "FAEveryDaySmallUM1", "");
                }
                return _faEveryDaySmallUM1;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FAEveryDaySmallUM1", value))
                {
                    _faEveryDaySmallUM1 = value;
                }
            }
        }
        private string _faEveryDaySmallUM1;

        /// <summary>
        /// Second line of that material-less small everyday pair.
        /// </summary>
        public string FAEveryDaySmallUM2
        {
            get
            {
                if (_faEveryDaySmallUM2 == null)
                {
                    _faEveryDaySmallUM2 = Get("cca_pricing_tagging", "PrintMessages", "FAEveryDaySmallUM2", "");
                }
                return _faEveryDaySmallUM2;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FAEveryDaySmallUM2", value))
                {
                    _faEveryDaySmallUM2 = value;
                }
            }
        }
        private string _faEveryDaySmallUM2;

        /// <summary>
        /// First line of the carpet large everyday pair.
        /// </summary>
        public string FACarpetEveryDayLargeUM1
        {
            get
            {
                if (_faCarpetEveryDayLargeUM1 == null)
                {
                    _faCarpetEveryDayLargeUM1 = Get("cca_pricing_tagging", "PrintMessages", "FACarpetEveryDayLargeUM1", "");
                }
                return _faCarpetEveryDayLargeUM1;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FACarpetEveryDayLargeUM1", value))
                {
                    _faCarpetEveryDayLargeUM1 = value;
                }
            }
        }
        private string _faCarpetEveryDayLargeUM1;

        /// <summary>
        /// Second line of the carpet large everyday pair; it caches and resets independently of
        /// UM1.
        /// </summary>
        public string FACarpetEveryDayLargeUM2
        {
            get
            {
                if (_faCarpetEveryDayLargeUM2 == null)
                {
                    _faCarpetEveryDayLargeUM2 = Get("cca_pricing_tagging", "PrintMessages", "FACarpetEveryDayLargeUM2", "");
                }
                return _faCarpetEveryDayLargeUM2;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FACarpetEveryDayLargeUM2", value))
                {
                    _faCarpetEveryDayLargeUM2 = value;
                }
            }
        }
        private string _faCarpetEveryDayLargeUM2;

        /// <summary>
        /// Small sale message with no material in its name, the sale counterpart of
        /// FAEveryDaySmallUM1.
        /// </summary>
        public string FASaleSmallUM1
        {
            get
            {
                if (_faSaleSmallUM1 == null)
                {
                    _faSaleSmallUM1 = Get("cca_pricing_tagging", "PrintMessages", "FASaleSmallUM1", "");
                }
                return _faSaleSmallUM1;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FASaleSmallUM1", value))
                {
                    _faSaleSmallUM1 = value;
                }
            }
        }
        private string _faSaleSmallUM1;

        /// <summary>
        /// Second line of the material-less small sale pair.
        /// </summary>
        public string FASaleSmallUM2
        {
            get
            {
                if (_faSaleSmallUM2 == null)
                {
                    _faSaleSmallUM2 = Get("cca_pricing_tagging", "PrintMessages", "FASaleSmallUM2", "");
                }
                return _faSaleSmallUM2;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FASaleSmallUM2", value))
                {
                    _faSaleSmallUM2 = value;
                }
            }
        }
        private string _faSaleSmallUM2;

        /// <summary>
        /// First of the four sale Old messages. The name and key match, including the Old suffix.
        /// </summary>
        public string CCASaleSmallUM1Old
        {
            get
            {
                if (_ccaSaleSmallUM1Old == null)
                {
                    _ccaSaleSmallUM1Old = Get("cca_pricing_tagging", "PrintMessages", "CCASaleSmallUM1Old", "");
                }
                return _ccaSaleSmallUM1Old;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "CCASaleSmallUM1Old", value))
                {
                    _ccaSaleSmallUM1Old = value;
                }
            }
        }
        private string _ccaSaleSmallUM1Old;

        /// <summary>
        /// Second line of the small sale Old pair.
        /// </summary>
        public string CCASaleSmallUM2Old
        {
            get
            {
                if (_ccaSaleSmallUM2Old == null)
                {
                    _ccaSaleSmallUM2Old = Get("cca_pricing_tagging", "PrintMessages", "CCASaleSmallUM2Old", "");
                }
                return _ccaSaleSmallUM2Old;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "CCASaleSmallUM2Old", value))
                {
                    _ccaSaleSmallUM2Old = value;
                }
            }
        }
        private string _ccaSaleSmallUM2Old;

        /// <summary>
        /// First line of the large sale Old pair.
        /// </summary>
        public string CCASaleLargeUM1Old
        {
            get
            {
                if (_ccaSaleLargeUM1Old == null)
                {
                    _ccaSaleLargeUM1Old = Get("cca_pricing_tagging", "PrintMessages", "CCASaleLargeUM1Old", "");
                }
                return _ccaSaleLargeUM1Old;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "CCASaleLargeUM1Old", value))
                {
                    _ccaSaleLargeUM1Old = value;
                }
            }
        }
        private string _ccaSaleLargeUM1Old;

        /// <summary>
        /// Second line of the large sale Old pair.
        /// </summary>
        public string CCASaleLargeUM2Old
        {
            get
            {
                if (_ccaSaleLargeUM2Old == null)
                {
                    _ccaSaleLargeUM2Old = Get("cca_pricing_tagging", "PrintMessages", "CCASaleLargeUM2Old", "");
                }
                return _ccaSaleLargeUM2Old;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "CCASaleLargeUM2Old", value))
                {
                    _ccaSaleLargeUM2Old = value;
                }
            }
        }
        private string _ccaSaleLargeUM2Old;

        /// <summary>
        /// First line of the small everyday Old pair, the counterpart of the large everyday Old
        /// pair earlier.
        /// </summary>
        public string CCAEveryDaySmallUM1Old
        {
            get
            {
                if (_ccaEveryDaySmallUM1Old == null)
                {
                    _ccaEveryDaySmallUM1Old = Get("cca_pricing_tagging", "PrintMessages", "CCAEveryDaySmallUM1Old", "");
                }
                return _ccaEveryDaySmallUM1Old;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "CCAEveryDaySmallUM1Old", value))
                {
                    _ccaEveryDaySmallUM1Old = value;
                }
            }
        }
        private string _ccaEveryDaySmallUM1Old;

        /// <summary>
        /// Second line of the small everyday Old pair, and the last Old entry nulled in Reset.
        /// </summary>
        public string CCAEveryDaySmallUM2Old
        {
            get
            {
                if (_ccaEveryDaySmallUM2Old == null)
                {
                    _ccaEveryDaySmallUM2Old = Get("cca_pricing_tagging", "PrintMessages", "CCAEveryDaySmallUM2Old", "");
                }
                return _ccaEveryDaySmallUM2Old;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "CCAEveryDaySmallUM2Old", value))
                {
                    _ccaEveryDaySmallUM2Old = value;
                }
            }
        }
        private string _ccaEveryDaySmallUM2Old;

        #endregion

        #region Laminate

        /// <summary>
        /// Laminate small sale text. Its key uses the short "Lam" form, while the large laminate
        /// keys below spell out "Laminate"; each name is a distinct stored entry.
        /// </summary>
        public string FALamSaleSmallUM1
        {
            get
            {
                if (_faLamSaleSmallUM1 == null)
                {
                    _faLamSaleSmallUM1 = Get("cca_pricing_tagging", "PrintMessages", "FALamSaleSmallUM1", "");
                }
                return _faLamSaleSmallUM1;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FALamSaleSmallUM1", value))
                {
                    _faLamSaleSmallUM1 = value;
                }
            }
        }
        private string _faLamSaleSmallUM1;

        /// <summary>
        /// Second line of the laminate small sale pair.
        /// </summary>
        public string FALamSaleSmallUM2
        {
            get
            {
                if (_faLamSaleSmallUM2 == null)
                {
                    _faLamSaleSmallUM2 = Get("cca_pricing_tagging", "PrintMessages", "FALamSaleSmallUM2", "");
                }
                return _faLamSaleSmallUM2;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FALamSaleSmallUM2", value))
                {
                    _faLamSaleSmallUM2 = value;
                }
            }
        }
        private string _faLamSaleSmallUM2;

        /// <summary>
        /// First line of the laminate small everyday pair, again under the short "Lam" key form.
        /// </summary>
        public string FALamEveryDaySmallUM1
        {
            get
            {
                if (_faLamEveryDaySmallUM1 == null)
                {
                    _faLamEveryDaySmallUM1 = Get("cca_pricing_tagging", "PrintMessages", "FALamEveryDaySmallUM1", "");
                }
                return _faLamEveryDaySmallUM1;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FALamEveryDaySmallUM1", value))
                {
                    _faLamEveryDaySmallUM1 = value;
                }
            }
        }
        private string _faLamEveryDaySmallUM1;

        /// <summary>
        /// Second line of the laminate small everyday pair.
        /// </summary>
        public string FALamEveryDaySmallUM2
        {
            get
            {
                if (_faLamEveryDaySmallUM2 == null)
                {
                    _faLamEveryDaySmallUM2 = Get("cca_pricing_tagging", "PrintMessages", "FALamEveryDaySmallUM2", "");
                }
                return _faLamEveryDaySmallUM2;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FALamEveryDaySmallUM2", value))
                {
                    _faLamEveryDaySmallUM2 = value;
                }
            }
        }
        private string _faLamEveryDaySmallUM2;

        #endregion

        #region Ceramic

        /// <summary>
        /// Ceramic small sale text. Its key uses the short "Cer" form, while the large ceramic keys
        /// use "Ceramic".
        /// </summary>
        public string FACerSaleSmallUM1
        {
            get
            {
                if (_faCerSaleSmallUM1 == null)
                {
                    _faCerSaleSmallUM1 = Get("cca_pricing_tagging", "PrintMessages", "FACerSaleSmallUM1", "");
                }
                return _faCerSaleSmallUM1;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FACerSaleSmallUM1", value))
                {
                    _faCerSaleSmallUM1 = value;
                }
            }
        }
        private string _faCerSaleSmallUM1;

        /// <summary>
        /// Second line of the ceramic small sale pair.
        /// </summary>
        public string FACerSaleSmallUM2
        {
            get
            {
                if (_faCerSaleSmallUM2 == null)
                {
                    _faCerSaleSmallUM2 = Get("cca_pricing_tagging", "PrintMessages", "FACerSaleSmallUM2", "");
                }
                return _faCerSaleSmallUM2;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FACerSaleSmallUM2", value))
                {
                    _faCerSaleSmallUM2 = value;
                }
            }
        }
        private string _faCerSaleSmallUM2;

        /// <summary>
        /// First line of the ceramic large everyday pair.
        /// </summary>
        public string FACeramicEveryDayLargeUM1
        {
            get
            {
                if (_faCeramicEveryDayLargeUM1 == null)
                {
                    _faCeramicEveryDayLargeUM1 = Get("cca_pricing_tagging", "PrintMessages", "FACeramicEveryDayLargeUM1", "");
                }
                return _faCeramicEveryDayLargeUM1;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FACeramicEveryDayLargeUM1", value))
                {
                    _faCeramicEveryDayLargeUM1 = value;
                }
            }
        }
        private string _faCeramicEveryDayLargeUM1;

        /// <summary>
        /// Second line of the ceramic large everyday pair.
        /// </summary>
        public string FACeramicEveryDayLargeUM2
        {
            get
            {
                if (_faCeramicEveryDayLargeUM2 == null)
                {
                    _faCeramicEveryDayLargeUM2 = Get("cca_pricing_tagging", "PrintMessages", "FACeramicEveryDayLargeUM2", "");
                }
                return _faCeramicEveryDayLargeUM2;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FACeramicEveryDayLargeUM2", value))
                {
                    _faCeramicEveryDayLargeUM2 = value;
                }
            }
        }
        private string _faCeramicEveryDayLargeUM2;

        /// <summary>
        /// A laminate large sale message placed in this region. The region has no effect on which
        /// key is read; only the key text in Get and Set does.
        /// </summary>
        public string FALaminateSaleLargeUM1
        {
            get
            {
                if (_faLaminateSaleLargeUM1 == null)
                {
                    _faLaminateSaleLargeUM1 = Get("cca_pricing_tagging", "PrintMessages", "FALaminateSaleLargeUM1", "");
                }
                return _faLaminateSaleLargeUM1;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FALaminateSaleLargeUM1", value))
                {
                    _faLaminateSaleLargeUM1 = value;
                }
            }
        }
        private string _faLaminateSaleLargeUM1;

        /// <summary>
        /// Second line of the laminate large sale pair.
        /// </summary>
        public string FALaminateSaleLargeUM2
        {
            get
            {
                if (_faLaminateSaleLargeUM2 == null)
                {
                    _faLaminateSaleLargeUM2 = Get("cca_pricing_tagging", "PrintMessages", "FALaminateSaleLargeUM2", "");
                }
                return _faLaminateSaleLargeUM2;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FALaminateSaleLargeUM2", value))
                {
                    _faLaminateSaleLargeUM2 = value;
                }
            }
        }
        private string _faLaminateSaleLargeUM2;

        /// <summary>
        /// Ceramic small everyday text. Here "Cer" comes after "EveryDay" in the key, in the order
        /// the name shows, unlike FACerSaleSmallUM1.
        /// </summary>
        public string FAEveryDayCerSmallUM1
        {
            get
            {
                if (_faEveryDayCerSmallUM1 == null)
                {
                    _faEveryDayCerSmallUM1 = Get("cca_pricing_tagging", "PrintMessages", "FAEveryDayCerSmallUM1", "");
                }
                return _faEveryDayCerSmallUM1;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FAEveryDayCerSmallUM1", value))
                {
                    _faEveryDayCerSmallUM1 = value;
                }
            }
        }
        private string _faEveryDayCerSmallUM1;

        /// <summary>
        /// Second line of the ceramic small everyday pair.
        /// </summary>
        public string FAEveryDayCerSmallUM2
        {
            get
            {
                if (_faEveryDayCerSmallUM2 == null)
                {
                    _faEveryDayCerSmallUM2 = Get("cca_pricing_tagging", "PrintMessages", "FAEveryDayCerSmallUM2", "");
                }
                return _faEveryDayCerSmallUM2;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FAEveryDayCerSmallUM2", value))
                {
                    _faEveryDayCerSmallUM2 = value;
                }
            }
        }
        private string _faEveryDayCerSmallUM2;

        /// <summary>
        /// First line of the ceramic large sale pair.
        /// </summary>
        public string FACeramicSaleLargeUM1
        {
            get
            {
                if (_faCeramicSaleLargeUM1 == null)
                {
                    _faCeramicSaleLargeUM1 = Get("cca_pricing_tagging", "PrintMessages", "FACeramicSaleLargeUM1", "");
                }
                return _faCeramicSaleLargeUM1;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FACeramicSaleLargeUM1", value))
                {
                    _faCeramicSaleLargeUM1 = value;
                }
            }
        }
        private string _faCeramicSaleLargeUM1;

        /// <summary>
        /// Second line of the ceramic large sale pair.
        /// </summary>
        public string FACeramicSaleLargeUM2
        {
            get
            {
                if (_faCeramicSaleLargeUM2 == null)
                {
                    _faCeramicSaleLargeUM2 = Get("cca_pricing_tagging", "PrintMessages", "FACeramicSaleLargeUM2", "");
                }
                return _faCeramicSaleLargeUM2;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FACeramicSaleLargeUM2", value))
                {
                    _faCeramicSaleLargeUM2 = value;
                }
            }
        }
        private string _faCeramicSaleLargeUM2;

        /// <summary>
        /// First line of the laminate large everyday pair.
        /// </summary>
        public string FALaminateEveryDayLargeUM1
        {
            get
            {
                if (_faLaminateEveryDayLargeUM1 == null)
                {
                    _faLaminateEveryDayLargeUM1 = Get("cca_pricing_tagging", "PrintMessages", "FALaminateEveryDayLargeUM1", "");
                }
                return _faLaminateEveryDayLargeUM1;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FALaminateEveryDayLargeUM1", value))
                {
                    _faLaminateEveryDayLargeUM1 = value;
                }
            }
        }
        private string _faLaminateEveryDayLargeUM1;

        /// <summary>
        /// Last message property in the class. Like every other one, its field must stay in Reset
        /// so that Reset can drop its cached text.
        /// </summary>
        public string FALaminateEveryDayLargeUM2
        {
            get
            {
                if (_faLaminateEveryDayLargeUM2 == null)
                {
                    _faLaminateEveryDayLargeUM2 = Get("cca_pricing_tagging", "PrintMessages", "FALaminateEveryDayLargeUM2", "");
                }
                return _faLaminateEveryDayLargeUM2;
            }
            set
            {
                if (Set("cca_pricing_tagging", "PrintMessages", "FALaminateEveryDayLargeUM2", value))
                {
                    _faLaminateEveryDayLargeUM2 = value;
                }
            }
        }
        private string _faLaminateEveryDayLargeUM2;

        #endregion
        #endregion

        #endregion

        #endregion
    }
}
