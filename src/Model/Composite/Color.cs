/*
 * Joins three stored records (a ColorDesc, a ColorAdd and a SKU) with the color's product URL
 * links, attachments and contracts into one color that callers edit through pass-through
 * properties. Get and GetColors load the parts by color sequence number, and GetColors fetches
 * each kind in one batch and joins them in memory. Save compares the editor's entry type with the
 * owning product's entry type, reverts the fields that editor may not change to their loaded
 * values, then writes desc, add, SKU and links in one transaction. Delete removes the parts in the
 * reverse order, also in one transaction. Static helpers reset, move and filter lists of colors
 * and run inventory and existence queries.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Composite;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// The attachment parameters this class exposes all come from the held ColorDesc, and the
    /// constructors pass the whole color to Attachment.List once that ColorDesc is in place.
    /// </summary>
    public class Color : AbstractCompositeModel, IAttachmentParameterProvider
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(Color).FullName);

        /// <summary>
        /// The ColorDesc is the primary part: its ColorSeqNum decides ExistsInDatabase and its
        /// SeqNum holds the price-list number.
        /// </summary>
        private ColorDesc _colorDesc = null;
        private ColorAdd _colorAdd = null;
        private SKU _sku = null;
        private List<ProdURL> _prodUrls = null;
        private List<Attachment> _attachments = null;
        private List<PM_Contract> _contracts = null;
        /// <summary>
        /// Written through FlagForDelete, Merge and CopyColor and cleared by Refresh; Save and
        /// Delete here do not read it.
        /// </summary>
        private bool _flagForDelete = false;
        /// <summary>
        /// Starts as Manual and decides, in Save and in the PrivateColor and PrivColorNum setters,
        /// which fields the current edit may change; Merge resets it to Manual.
        /// </summary>
        private EntryTypeFlag _editByEntryType = EntryTypeFlag.Manual;

        #region Constructors

        /// <summary>
        /// Gives every part and list a fresh empty object so the pass-through properties can read
        /// them on an unsaved color; Get(0), CopyColor and the public constructors start from here.
        /// </summary>
        private Color()
        {
            _colorDesc = new ColorDesc();
            _colorAdd = new ColorAdd();
            _sku = new SKU();
            _prodUrls = new List<ProdURL>();
            _attachments = new List<Attachment>();
            _flagForDelete = false;
            _editByEntryType = EntryTypeFlag.Manual;
            _contracts = new List<PM_Contract>();
            this.ColorTypeCaption = "";
        }

        /// <summary>
        /// Loads the other parts for one ColorDesc through the list-based fetchers, using a
        /// one-item list of its ColorSeqNum. The first ColorAdd and SKU returned replace the empty
        /// defaults; when none come back the empty ones stay. With a null ColorDesc the object
        /// keeps the empty parts from the private constructor.
        /// </summary>
        public Color(ColorDesc colorDesc) : this()
        {
            if (colorDesc != null)
            {
                _colorDesc = colorDesc;
                List<int> colorSeqNums = new List<int>();
                colorSeqNums.Add(_colorDesc.ColorSeqNum);

                List<ColorAdd> colorAdds = ColorAdd.GetFromColorSeqNumList(colorSeqNums);
                if (colorAdds.Count != 0)
                {
                    _colorAdd = colorAdds[0];
                }

                List<SKU> skus = SKU.GetFromColorSeqNumList(colorSeqNums);
                if (skus.Count != 0)
                {
                    _sku = skus[0];
                }

                // Must follow the ColorAdd assignment, because ColorType is read from _colorAdd.
                this.ColorTypeCaption = Common.ColorType.Verbose(this.ColorType);

                _prodUrls = ProdURL.GetFromColorSeqNum(colorSeqNums[0]);
                // Runs after _colorDesc is set, since the attachment parameters this object hands
                // over are read from it.
                _attachments = Attachment.List(this);
                _contracts = PM_Contract.GetByColor(colorDesc.ColorSeqNum);
            }
            else
            {
                Get(0);
            }
        }

        /// <summary>
        /// Used by GetColors with parts that were already fetched in batches, so only attachments
        /// and contracts are fetched per color here. A null ColorAdd or SKU replaces the empty
        /// default, a null type keeps the caption "", and inColorDesc must not be null because its
        /// ColorSeqNum is read.
        /// </summary>
        public Color(ColorDesc inColorDesc, ColorAdd inColorAdd, SKU inSKU, List<ProdURL> inProdUrls, ColorType inct)
            : this()
        {
            _colorDesc = inColorDesc;
            _colorAdd = inColorAdd;
            _sku = inSKU;
            if (inct != null) this.ColorTypeCaption = inct.Description;
            _prodUrls = inProdUrls;
            _attachments = Attachment.List(this);
            _contracts = PM_Contract.GetByColor(inColorDesc.ColorSeqNum);
        }

        /// <summary>
        /// Copies values through the public setters, so their rules apply: PrivateColor and
        /// PrivColorNum are checked against this object's own GW flags and EditByEntryType, since
        /// the source's flags are copied only after them. The StatusFlag setter may stamp
        /// InActiveDate, which the next line overwrites with the source's date. RecoveryFee,
        /// ShowOnWeb, attachments and contracts are not copied.
        /// </summary>
        public void Merge(Color color)
        {
            if (color != null)
            {
                this.PriceListSeqNum = color.PriceListSeqNum;
                this.PrivateColor = color.PrivateColor;
                this.ColorDescription = color.ColorDescription;
                this.ReOrderLevel = color.ReOrderLevel;
                this.ReOrderQty = color.ReOrderQty;
                // The internal setter also stamps the ColorAdd, the SKU and this object's current
                // links; the ProdUrls line below then replaces the list with the source's own list
                // object.
                this.ColorSeqNum = color.ColorSeqNum;
                this.EcColorID = color.EcColorID;
                this.GWPrivColorDesc = color.GWPrivColorDesc;
                this.DoNotAverage = color.DoNotAverage;
                this.ColorNum = color.ColorNum;
                this.PrivColorNum = color.PrivColorNum;
                this.ColorType = color.ColorType;
                this.StatusFlag = color.StatusFlag;
                this.InActiveDate = color.InActiveDate;
                this.TransDate = color.TransDate;
                this.GWPrivColorNum = color.GWPrivColorNum;
                this.SkuValue = color.SkuValue;
                this.UPC = color.UPC;
                this.SenderID = color.SenderID;
                this.Manf_SKU = color.Manf_SKU;
                this.ProdUrls = color.ProdUrls;
                this.Propagate = color.Propagate;
                this.FlagForDelete = color.FlagForDelete;
                // Taken as Manual rather than from the source, so a later Save applies the rules
                // for a manual edit.
                this.EditByEntryType = EntryTypeFlag.Manual;
                this.BuyConversion = color.BuyConversion;
                this.SellConversion = color.SellConversion;
                this.ColorTypeCaption = color.ColorTypeCaption;
            }
        }

        #endregion //Constructors

        #region Public Interface

        #region Color Desc Field Abstraction Fields

        /// <summary>
        /// Maps to ColorDesc.SeqNum. The setter writes the desc and the add together so they point
        /// at the same price list, and MoveColor relies on this.
        /// </summary>
        public int PriceListSeqNum
        {
            get
            {
                return _colorDesc.SeqNum;
            }
            set
            {
                _colorDesc.SeqNum = value;
                _colorAdd.PriceListSeqNum = value;
            }
        }

        public string PrivateColor
        {
            get
            {
                return _colorDesc.PrivateColor;
            }
            set
            {
                // The write is dropped without notice when the private description is
                // gateway-owned and the editor is not the gateway. Example: GWPrivColorDesc true
                // and EditByEntryType Manual, so the value is ignored and the getter keeps
                // returning the old text.
                if (GWPrivColorDesc == false || EditByEntryType == EntryTypeFlag.Gateway)
                {
                    _colorDesc.PrivateColor = value;
                }
            }
        }
        public string ColorDescription
        {
            get
            {
                return _colorDesc.ColorDescription;
            }
            set
            {
                _colorDesc.ColorDescription = value;
            }
        }
        public double ReOrderLevel
        {
            get
            {
                return _colorDesc.ReOrderLevel;
            }
            set
            {
                _colorDesc.ReOrderLevel = value;
            }
        }
        public double ReOrderQty
        {
            get
            {
                return _colorDesc.ReOrderQty;
            }
            set
            {
                _colorDesc.ReOrderQty = value;
            }
        }

        //*** Note Using ColorDesc ColorSeqNum as the primary and leaving ColorAdd and Sku Secondarys. They all
        //*** start with the same Colorseqnum.
        public int ColorSeqNum
        {
            get
            {
                return _colorDesc.ColorSeqNum;
            }
            // Pushes one number into the desc, the add, the SKU and each link currently in the
            // list, so every part keeps the same key.
            internal set
            {
                _colorDesc.ColorSeqNum = value;
                _colorAdd.ColorSeqNum = value;
                _sku.ColorSeqNum = value;
                foreach (ProdURL url in this.ProdUrls)
                {
                    url.ColorSeqNum = value;
                }
            }
        }

        /// <summary>
        /// Trailing spaces are trimmed on read and write alike, so setting "AB  " stores "AB".
        /// </summary>
        public string EcColorID
        {
            get
            {
                return _colorDesc.EcColorID.TrimEnd();
            }
            set
            {
                _colorDesc.EcColorID = value.TrimEnd();
            }
        }

        public bool GWPrivColorDesc
        {
            get
            {
                return _colorDesc.GWPrivColorDesc;
            }
            set
            {
                _colorDesc.GWPrivColorDesc = value;
            }
        }

        public bool DoNotAverage
        {
            get
            {
                return _colorDesc.DoNotAverage;
            }
            set
            {
                _colorDesc.DoNotAverage = value;
            }
        }

        public double RecoveryFee
        {
            get
            {
                return _colorDesc.RecoveryFee;
            }
            set
            {
                _colorDesc.RecoveryFee = value;
            }
        }

        public double BuyConversion
        {
            get
            {
                return _colorDesc.BuyConversion;
            }
            set
            {
                _colorDesc.BuyConversion = value;
            }
        }
        public double SellConversion
        {
            get
            {
                return _colorDesc.SellConversion;
            }
            set
            {
                _colorDesc.SellConversion = value;
            }
        }
        public DisplayOnWebsite ShowOnWeb
        {
            get
            {
                return _colorDesc.ShowOnWeb;
            }
            set
            {
                _colorDesc.ShowOnWeb = value;
            }
        }

        /// <summary>
        /// A ColorSeqNum of 0 marks a color not yet saved; Save uses this to choose Insert or
        /// Update, and Duplicate sets it to 0 to force an insert.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return _colorDesc.ColorSeqNum != 0;
            }
        }

        public string ColorDesc_InsertedBy
        {
            get
            {
                return _colorDesc.InsertedBy;
            }
            set
            {
                _colorDesc.InsertedBy = value;
            }
        }
        public DateTime? ColorDesc_InsertedDateTime
        {
            get
            {
                return _colorDesc.InsertedDateTime;
            }
            set
            {
                _colorDesc.InsertedDateTime = value;
            }
        }
        public string ColorDesc_LastChangedBy
        {
            get
            {
                return _colorDesc.LastChangedBy;
            }
            set
            {
                _colorDesc.LastChangedBy = value;
            }
        }
        public DateTime? ColorDesc_LastChangedDateTime
        {
            get
            {
                return _colorDesc.LastChangedDateTime;
            }
            set
            {
                _colorDesc.LastChangedDateTime = value;
            }
        }
        public DateTime? ColorDesc_LastChangedDateTime_Backing
        {
            get
            {
                // Reads the ColorDesc's backing value for LastChangedDateTime through
                // GetBackingFieldValue, with null as the default.
                return _colorDesc.GetBackingFieldValue("LastChangedDateTime", (DateTime?)null);
            }
        }

        #endregion //Color Desc Field Abstraction Fields

        #region ColorAdd Field Abstraction Fields
        public string ColorNum
        {
            get
            {
                return _colorAdd.ColorNum;
            }
            set
            {
                _colorAdd.ColorNum = value;
            }
        }
        public string PrivColorNum
        {
            get
            {
                return _colorAdd.PrivColorNum;
            }
            set
            {
                // Same guard as PrivateColor, but driven by GWPrivColorNum: a gateway-owned
                // private number changes only when EditByEntryType is Gateway.
                if (GWPrivColorNum == false || EditByEntryType == EntryTypeFlag.Gateway)
                {
                    _colorAdd.PrivColorNum = value;
                }
            }
        }
        public int ColorType
        {
            get
            {
                return _colorAdd.ColorType;
            }
            set
            {
                _colorAdd.ColorType = value;
            }
        }

        /// <summary>
        /// Filled from ColorType.Verbose or the passed ColorType's Description and kept in step
        /// with ColorType by nothing else in this class.
        /// </summary>
        public string ColorTypeCaption { get; set; }

        public StatusFlag StatusFlag
        {
            get
            {
                return _colorAdd.StatusFlag;
            }
            set
            {
                // Keeps InActiveDate consistent with the status: Active clears any date, and
                // InActive stamps today only when no date is set, so an earlier inactive date
                // survives. Other status values leave the date alone.
                _colorAdd.StatusFlag = value;
                if (value == StatusFlag.Active && _colorAdd.InActiveDate != null)
                {
                    _colorAdd.InActiveDate = null;
                }
                else if (value == StatusFlag.InActive && _colorAdd.InActiveDate == null)
                {
                    _colorAdd.InActiveDate = new Zenlavo.Model.Types.Date(DateTime.Now);
                }
            }
        }
        public Date InActiveDate
        {
            get
            {
                return _colorAdd.InActiveDate;
            }
            set
            {
                _colorAdd.InActiveDate = value;
            }
        }
        public Date TransDate
        {
            get
            {
                return _colorAdd.TransDate;
            }
            set
            {
                _colorAdd.TransDate = value;
            }
        }

        public bool GWPrivColorNum
        {
            get
            {
                return _colorAdd.GWPrivColorNum;
            }
            set
            {
                _colorAdd.GWPrivColorNum = value;
            }
        }

        public string ColorAdd_InsertedBy
        {
            get
            {
                return _colorAdd.InsertedBy;
            }
            set
            {
                _colorAdd.InsertedBy = value;
            }
        }
        public DateTime? ColorAdd_InsertedDateTime
        {
            get
            {
                return _colorAdd.InsertedDateTime;
            }
            set
            {
                _colorAdd.InsertedDateTime = value;
            }
        }
        public string ColorAdd_LastChangedBy
        {
            get
            {
                return _colorAdd.LastChangedBy;
            }
            set
            {
                _colorAdd.LastChangedBy = value;
            }
        }
        public DateTime? ColorAdd_LastChangedDateTime
        {
            get
            {
                return _colorAdd.LastChangedDateTime;
            }
            set
            {
                _colorAdd.LastChangedDateTime = value;
            }
        }
        public DateTime? ColorAdd_LastChangedDateTime_Backing
        {
            get
            {
                // Reads the ColorAdd's backing value for LastChangedDateTime, null by default.
                return _colorAdd.GetBackingFieldValue("LastChangedDateTime", (DateTime?)null);
            }
        }
        #endregion //ColorAdd Field Abstraction Fields

        #region SKU Field Abstraction Fields
        public string SkuValue
        {
            get
            {
                // _sku can be null after the part-based constructor receives no SKU; this getter
                // then gives "", while UPC, SenderID and Manf_SKU read _sku directly.
                if (_sku != null)
                {
                    return _sku.SkuValue.TrimEnd();
                }
                else
                {
                    return "";
                }
            }
            set
            {
                _sku.SkuValue = value.TrimEnd();
            }
        }
        public string UPC
        {
            get
            {
                return _sku.UPC.TrimEnd();
            }
            set
            {
                _sku.UPC = value.TrimEnd();
            }
        }
        public string SenderID
        {
            get
            {
                return _sku.SenderID.TrimEnd();
            }
            set
            {
                _sku.SenderID = value.TrimEnd();
            }
        }
        public string Manf_SKU
        {
            get
            {
                return _sku.Manf_SKU.TrimEnd();
            }
            set
            {
                _sku.Manf_SKU = value.TrimEnd();
            }
        }

        public string SKU_InsertedBy
        {
            get
            {
                return _sku.InsertedBy;
            }
            set
            {
                _sku.InsertedBy = value;
            }
        }
        public DateTime? SKU_InsertedDateTime
        {
            get
            {
                return _sku.InsertedDateTime;
            }
            set
            {
                _sku.InsertedDateTime = value;
            }
        }
        public string SKU_LastChangedBy
        {
            get
            {
                return _sku.LastChangedBy;
            }
            set
            {
                _sku.LastChangedBy = value;
            }
        }
        public DateTime? SKU_LastChangedDateTime
        {
            get
            {
                return _sku.LastChangedDateTime;
            }
            set
            {
                _sku.LastChangedDateTime = value;
            }
        }
        public DateTime? SKU_LastChangedDateTime_Backing
        {
            get
            {
                // Reads the SKU's backing value for LastChangedDateTime, null by default.
                return _sku.GetBackingFieldValue("LastChangedDateTime", (DateTime?)null);
            }
        }

        #endregion //Sku Field Abstraction Fields

        public List<ProdURL> ProdUrls
        {
            get
            {
                return _prodUrls;
            }
            // Replaces the list object without touching the links' ColorSeqNum; Save stamps each
            // link with the color's number before writing it.
            set
            {
                _prodUrls = value;
            }
        }

        public List<Attachment> Attachments
        {
            get
            {
                return _attachments;
            }
            // Internal, so only code in this assembly can swap the attachment list.
            internal set
            {
                _attachments = value;
            }
        }

        public List<PM_Contract> Contracts
        {
            get
            {
                return _contracts;
            }
            internal set
            {
                _contracts = value;
            }
        }

        public override bool IsInsert
        {
            get
            {
                // The inverse of ExistsInDatabase: true exactly when ColorSeqNum is 0.
                if (this.ExistsInDatabase) return false;
                return true;
            }
        }

        public bool HasSkuInEC
        {
            get
            {
                // Checked against the SKU's raw SkuValue, not the trimmed value the SkuValue
                // property returns.
                return EC_832Color.SkuExist(_sku.SkuValue);
            }
        }

        public bool HasBundle
        {
            get
            {
                // This and the next three properties call a static lookup by ColorSeqNum on every
                // read; nothing is cached here.
                return ProductBundleMaster.HasBundles_ColorSeqNum(this.ColorSeqNum);
            }
        }

        public bool HasTemplates
        {
            get
            {
                return GenericBundleMaster.HasBundles_ColorSeqNum(this.ColorSeqNum);
            }
        }

        public bool InDisplays
        {
            get
            {
                return RXE_Slot_Color_XRef.InDisplay(this.ColorSeqNum);
            }
        }

        /// <summary>
        /// Copied by Merge and CopyColor; nothing in this class reads it.
        /// </summary>
        public bool Propagate
        {
            get;
            set;
        }
        public bool FlagForDelete
        {
            get
            {
                return _flagForDelete;
            }
            set
            {
                _flagForDelete = value;
            }
        }
        public EntryTypeFlag EditByEntryType
        {
            get
            {
                return _editByEntryType;
            }
            set
            {
                _editByEntryType = value;
            }
        }

        public bool InventoryAvailable
        {
            get
            {
                // Runs the HasInventory query on every read.
                return HasInventory(this.ColorSeqNum);
            }
        }

        public override string DefaultFriendlyName
        {
            get
            {
                // Fixed name used where the base model needs a label for this entity.
                return "Color";
            }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                // An unsaved color gives "0".
                return PriceListSeqNum.ToString();
            }
        }

        #region IAttachmentParameterProvider implementation

        public PictureGroups AttachmentPictureGroup
        {
            get
            {
                // This and the following members forward the ColorDesc's attachment parameters
                // unchanged.
                return _colorDesc.AttachmentPictureGroup;
            }
        }

        public bool HasValidParams
        {
            get
            {
                return _colorDesc.HasValidParams;
            }
        }

        public string AttachmentParam1
        {
            get
            {
                return _colorDesc.AttachmentParam1;
            }
        }

        public string AttachmentParam2
        {
            get
            {
                return _colorDesc.AttachmentParam2;
            }
        }

        public string AttachmentParam3
        {
            get
            {
                return _colorDesc.AttachmentParam3;
            }
        }

        #endregion //IAttachmentParameterProvider implementation

        #endregion //Public Interface

        #region Static Public Interface

        public static Color Get(int inColorSeqNum)
        {
            // A number of 0 gives a new empty unsaved color. Any other number loads the ColorDesc
            // and builds through the ColorDesc constructor; if no desc is found that constructor
            // keeps empty parts, so the result has ExistsInDatabase false, which Refresh uses to
            // detect a color that is gone.
            Color color = null;
            if (inColorSeqNum == 0)
            {
                color = new Color();
            }
            else
            {
                color = new Color(ColorDesc.GetForColorSeqNum(inColorSeqNum));
            }
            return color;
        }

        public static List<Color> GetColors(Product inProduct)
        {
            // The product's price-list SeqNum is the key stored in ColorDesc.SeqNum.
            return GetColors(inProduct.PriceList.SeqNum);
        }

        public static List<Color> GetColors(int inPriceListSeqNum)
        {
            // Fetches descs, adds, SKUs, types and links once each, then joins them by ColorSeqNum
            // in memory. Dictionary.Add throws on a repeated key, so the code expects at most one
            // ColorAdd and one SKU per color and unique type numbers.
            List<Color> coloring = new List<Color>();

            List<ColorDesc> colorDescriptions = new List<ColorDesc>();
            colorDescriptions = ColorDesc.GetColorDescForProduct(inPriceListSeqNum);

            List<int> colorSeqNums = new List<int>();
            foreach (ColorDesc cd in colorDescriptions)
            {
                colorSeqNums.Add(cd.ColorSeqNum);
            }

            List<ColorAdd> colorAdds = ColorAdd.GetFromColorSeqNumList(colorSeqNums);
            Dictionary<int, ColorAdd> colorAddLookup = new Dictionary<int, ColorAdd>();
            foreach (ColorAdd ca in colorAdds)
            {
                colorAddLookup.Add(ca.ColorSeqNum, ca);
            }

            List<SKU> skus = SKU.GetFromColorSeqNumList(colorSeqNums);
            Dictionary<int, SKU> skuLookup = new Dictionary<int, SKU>();
            foreach (SKU sku in skus)
            {
                skuLookup.Add(sku.ColorSeqNum, sku);
            }

            List<ColorType> colortype = Common.ColorType.List();
            Dictionary<int, ColorType> colortypeLookup = new Dictionary<int, ColorType>();
            foreach (ColorType ct in colortype)
            {
                // Keyed by ColorType.SeqNum, which is the number ColorAdd.ColorType holds.
                colortypeLookup.Add(ct.SeqNum, ct);
            }

            List<ProdURL> prodUrls = ProdURL.GetFromColorSeqNumList(colorSeqNums);

            foreach (ColorDesc cd in colorDescriptions)
            {
                ColorAdd colorAdd = null;
                SKU sku = null;
                ColorType ct = null;
                // TryGetValue leaves null when no add or SKU matches, and that null is passed on
                // to the constructor.
                colorAddLookup.TryGetValue(cd.ColorSeqNum, out colorAdd);
                skuLookup.TryGetValue(cd.ColorSeqNum, out sku);
                // Reads ColorType from the matched add, so each desc here needs a ColorAdd. An
                // unknown type number leaves ct null and the caption stays "".
                if (colortypeLookup.ContainsKey(colorAdd.ColorType))
                {
                    ct = colortypeLookup[colorAdd.ColorType];
                }

                // Each color scans every fetched link, so 3 colors and 10 links make 30
                // comparisons; links keep the fetch order.
                List<ProdURL> privateProdUrls = new List<ProdURL>();
                foreach (ProdURL url in prodUrls)
                {
                    if (url.ColorSeqNum == cd.ColorSeqNum)
                    {
                        privateProdUrls.Add(url);
                    }
                }

                coloring.Add(new Color(cd, colorAdd, sku, privateProdUrls, ct));
            }
            return coloring;
        }

        #endregion //Static Public Interface

        #region Operation Abstraction

        public override OperationResponseList Save(bool skipValidation = false)
        {
            // The owning product's entry type, looked up by the price-list number; it decides
            // below which fields other editors may not change.
            EntryTypeFlag source = Product.GetEntryType(_colorDesc.SeqNum);

            // For products not from eCommerce or Gateway the SKU number, manufacturer SKU and
            // sender id are blanked first. On a stored color a non-eCommerce, non-Gateway editor
            // then reverts them to the loaded values, so only an eCommerce or Gateway edit on such
            // a product actually saves them as "".
            if (source != EntryTypeFlag.ECommerce && source != EntryTypeFlag.Gateway)
            {
                _sku.SkuValue = "";
                _sku.Manf_SKU = "";
                _sku.SenderID = "";
            }

            if (this.ExistsInDatabase == true)
            {
                // Only eCommerce or Gateway editors may change the SKU fields, the eCommerce color
                // id and the two gateway ownership flags.
                if (EditByEntryType != EntryTypeFlag.ECommerce && EditByEntryType != EntryTypeFlag.Gateway)
                {
                    _sku.RevertValue("SkuValue");
                    _sku.RevertValue("Manf_SKU");
                    _sku.RevertValue("SenderID");

                    _colorDesc.RevertValue("EcColorID");
                    _colorDesc.RevertValue("GWPrivColorDesc");
                    _colorAdd.RevertValue("GWPrivColorNum");
                }

                // On an eCommerce product, other editors may not change description, color number
                // or buy conversion, and for the listed entry types the private description and
                // number are also locked when an eCommerce color id is present. That id is read
                // after the revert above, so for those editors it is the loaded value.
                if (EditByEntryType != EntryTypeFlag.ECommerce && source == EntryTypeFlag.ECommerce)
                {
                    _colorDesc.RevertValue("ColorDescription");
                    _colorAdd.RevertValue("ColorNum");

                    if (EditByEntryType == EntryTypeFlag.ZENLAVOCreated || EditByEntryType == EntryTypeFlag.Manual || EditByEntryType == EntryTypeFlag.ImportedXref || EditByEntryType == EntryTypeFlag.Imported)
                    {
                        if (this._colorDesc.EcColorID != "")
                        {
                            _colorDesc.RevertValue("PrivateColor");
                            _colorAdd.RevertValue("PrivColorNum");
                        }
                    }

                    _colorDesc.RevertValue("BuyConversion");
                }

                // On a Gateway product, non-gateway editors may not change description or color
                // number, nor the private fields whose gateway flags are set; those flags were
                // reverted above, so the loaded flags decide.
                if (EditByEntryType != EntryTypeFlag.Gateway && source == EntryTypeFlag.Gateway)
                {
                    _colorDesc.RevertValue("ColorDescription");
                    _colorAdd.RevertValue("ColorNum");

                    if (_colorDesc.GWPrivColorDesc == true)
                    {
                        _colorDesc.RevertValue("PrivateColor");
                    }
                    if (_colorAdd.GWPrivColorNum == true)
                    {
                        _colorAdd.RevertValue("PrivColorNum");
                    }
                }

                // Runs after all reverts, so only the changes that survived count. Any change
                // stamps TransDate with today; with none, a TransDate set by the caller is
                // reverted so it is not saved alone.
                if (this.HasChanges() == true)
                {
                    this.TransDate = Date.Now;
                }
                else
                {
                    _colorAdd.RevertValue("TransDate");
                }
            }
            else
            {
                // New color: only a Gateway edit may set the eCommerce color id and the gateway
                // flags, and only eCommerce or Gateway may set a UPC.
                if (EditByEntryType != EntryTypeFlag.Gateway)
                {
                    _colorDesc.EcColorID = "";
                    _colorDesc.GWPrivColorDesc = false;
                    _colorAdd.GWPrivColorNum = false;
                }
                if (EditByEntryType != EntryTypeFlag.ECommerce && EditByEntryType != EntryTypeFlag.Gateway)
                {
                    _sku.UPC = "";
                }
                //This really shouldn't happen but just in case...
                if (String.IsNullOrWhiteSpace(this.PrivateColor))
                {
                    // This setter call always takes effect here, since a non-gateway editor just
                    // had GWPrivColorDesc cleared and a gateway editor passes the guard. Example:
                    // PrivateColor "  " and ColorDescription "Red" give PrivateColor "Red".
                    this.PrivateColor = this.ColorDescription;
                }
                if (String.IsNullOrWhiteSpace(this.PrivColorNum))
                {
                    // Same fallback for the private number; GWPrivColorNum was cleared above for
                    // non-gateway editors, so the write goes through.
                    this.PrivColorNum = this.ColorNum;
                }
                if (this.TransDate == null)
                {
                    this.TransDate = Date.Now;
                }
            }

            // ExistsInDatabase is unchanged by the steps above, so this matches the branch that
            // was taken.
            ModelOperation operation = (this.ExistsInDatabase) ? ModelOperation.Update : ModelOperation.Insert;

            OperationResponseList responses = new OperationResponseList(operation, skipValidation, this);

            if (skipValidation == false)
            {
                // The composite validator, which also holds the desc's and add's validators;
                // skipValidation true leaves responses without a validation result.
                IDataValidator validation = this.GetDataValidator();
                responses.Validation = validation.Validate(operation);
            }

            if (responses.IsError == false)
            {
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    Database.DbLogon.BeginTransation(command);
                    try
                    {
                        // The desc is saved first and ColorSeqNum is read only after it, so the
                        // add, SKU and links carry the desc's number, including one that save sets
                        // on a new color.
                        responses.AddResults(_colorDesc.Save(true));
                        if (responses.IsError == false)
                        {
                            _colorAdd.ColorSeqNum = this.ColorSeqNum;
                            // Written again here so the add's price list matches the desc at save
                            // time.
                            _colorAdd.PriceListSeqNum = _colorDesc.SeqNum;
                            responses.AddResults(_colorAdd.Save(true));
                            if (responses.IsError == false)
                            {
                                _sku.ColorSeqNum = this.ColorSeqNum;
                                responses.AddResults(_sku.Save(true));
                            }
                            if (responses.IsError == false && _prodUrls != null)
                            {
                                // Every link is saved even after one fails; their results all go
                                // into responses.
                                foreach (ProdURL url in _prodUrls)
                                {
                                    url.ColorSeqNum = this.ColorSeqNum;
                                    responses.AddResults(url.Save(true));
                                }
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        // An exception is logged and stored in responses instead of being
                        // rethrown, and the finally block then decides between commit and
                        // rollback.
                        LOG.Error(exp, "Save Color");
                        responses.AddResult("Save", exp);
                    }
                    finally
                    {
                        // Commit only when no part reported an error, and PostSave runs only after
                        // that commit; otherwise every part written in this transaction is rolled
                        // back.
                        if (responses.IsError == false)
                        {
                            Database.DbLogon.Commit(command);
                            this.PostSave();
                        }
                        else
                        {
                            Database.DbLogon.RollBack(command);
                        }
                    }
                }
            }

            return responses;
        }

        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Validated as a Delete operation, which gives the validators a different rule set
            // than Save's Insert or Update.
            OperationResponseList responses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            if (skipValidation == false)
            {
                IDataValidator validation = this.GetDataValidator();
                responses.Validation = validation.Validate(ModelOperation.Delete);
            }

            if (responses.IsError == false)
            {
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    Database.DbLogon.BeginTransation(command);
                    try
                    {
                        // Removes the parts in the reverse order of Save: links, SKU, add, then
                        // desc, stopping at the first part whose delete reports an error.
                        // Attachments and contracts are not removed here.
                        if (_prodUrls != null)
                        {
                            foreach (ProdURL url in _prodUrls)
                            {
                                responses.AddResults(url.Delete(true));
                            }
                        }
                        if (responses.IsError == false)
                        {
                            responses.AddResults(_sku.Delete(true));
                            if (responses.IsError == false)
                            {
                                responses.AddResults(_colorAdd.Delete(true));
                                if (responses.IsError == false)
                                {
                                    responses.AddResults(_colorDesc.Delete(true));
                                }
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        LOG.Error(exp, "Delete Color");
                        responses.AddResult("Delete", exp);
                    }
                    finally
                    {
                        // Commit only when every delete succeeded, else roll all of them back.
                        if (responses.IsError == false)
                        {
                            Database.DbLogon.Commit(command);
                        }
                        else
                        {
                            Database.DbLogon.RollBack(command);
                        }
                    }
                }
            }

            return responses;
        }

        /// <summary>
        /// Loads the stored color again (desc, add, SKU, links, attachments and contracts) and
        /// takes its parts in place of the ones held, dropping unsaved changes and the delete flag.
        /// A color not yet saved, or no longer stored, is left as it is and gives false.
        /// </summary>
        public override bool Refresh()
        {
            // Get with a number that no longer exists gives a color with empty parts, so the
            // ExistsInDatabase check on the result catches that case. EditByEntryType and
            // Propagate are kept as they were.
            Color stored = ExistsInDatabase ? Get(_colorDesc.ColorSeqNum) : null;
            if (stored == null || !stored.ExistsInDatabase)
            {
                return false;
            }
            _colorDesc = stored._colorDesc;
            _colorAdd = stored._colorAdd;
            _sku = stored._sku;
            _prodUrls = stored._prodUrls;
            _attachments = stored._attachments;
            _contracts = stored._contracts;
            _flagForDelete = false;
            ColorTypeCaption = stored.ColorTypeCaption;
            return true;
        }

        public override string ToString()
        {
            // Shows the private description; "" only when the desc part is missing.
            if (_colorDesc != null)
            {
                return _colorDesc.PrivateColor;
            }
            else
            {
                return "";
            }
        }

        #endregion //Operation Abstraction

        #region Movement of Colors
        //Copy Section

        public static List<Color> Duplicate(List<Color> colors, int inPricelistSeqnum = 0)
        {
            // Changes the given colors in place and returns the same list. Zeroing the desc, add
            // and SKU numbers makes each color look unsaved, so a later Save inserts new records
            // under inPricelistSeqnum; the default of 0 leaves the price list at 0. Links are not
            // touched here.
            foreach (Color color in colors)
            {
                color._colorDesc.SeqNum = inPricelistSeqnum;
                color._colorDesc.ColorSeqNum = 0;

                color._colorAdd.SeqNum = 0;
                color._colorAdd.ColorSeqNum = 0;
                color._colorAdd.PriceListSeqNum = inPricelistSeqnum;

                color._sku.SeqNum = 0;
                color._sku.ColorSeqNum = 0;
            }
            return colors;
        }

        //Move Section
        public static OperationResponseList MoveColor(Color color, int inPricelistSeqnum)
        {
            // Goes through the PriceListSeqNum setter, so the desc and add both get the new price
            // list; only those two are saved, with no shared transaction, and the add is saved
            // only if the desc save reported no error.
            color.PriceListSeqNum = inPricelistSeqnum;
            OperationResponseList responses = color._colorDesc.Save(false);
            if (responses.IsError == false)
            {
                responses.AddResults(color._colorAdd.Save(false));
            }
            return responses;
        }

        public static List<OperationResponseList> MoveColor(List<Color> colors, int inPricelistSeqnum)
        {
            // One response list per color, in input order; a failed move does not stop the rest.
            List<OperationResponseList> responseList = new List<OperationResponseList>();
            foreach (Color c in colors)
            {
                responseList.Add(MoveColor(c, inPricelistSeqnum));
            }
            return responseList;
        }
        #endregion

        #region Propagation
        private void PostSave()
        {
            // Called from Save only after a commit.
            ExecutePropagate();
        }

        private void ExecutePropagate()
        {
        }

        private static Color CopyColor(Color orginal)
        {
            // Builds a new unsaved color through the setters. The original's link objects are
            // zeroed in place and added to the target, so both colors then share those links.
            // PrivateColor and PrivColorNum are set before the gateway flags, so the target's
            // fresh flags and Manual entry type decide whether those two take.
            Color target = new Color();
            if (orginal != null)
            {
                target.PrivateColor = orginal.PrivateColor;
                target.ColorDescription = orginal.ColorDescription;
                target.ReOrderLevel = orginal.ReOrderLevel;
                target.ReOrderQty = orginal.ReOrderQty;
                target.EcColorID = orginal.EcColorID;
                target.GWPrivColorDesc = orginal.GWPrivColorDesc;
                target.DoNotAverage = orginal.DoNotAverage;
                target.ColorNum = orginal.ColorNum;
                target.PrivColorNum = orginal.PrivColorNum;
                target.ColorType = orginal.ColorType;
                target.StatusFlag = orginal.StatusFlag;
                target.InActiveDate = orginal.InActiveDate;
                target.TransDate = orginal.TransDate;
                target.GWPrivColorNum = orginal.GWPrivColorNum;
                target.SkuValue = orginal.SkuValue;
                target.UPC = orginal.UPC;
                target.SenderID = orginal.SenderID;
                target.Manf_SKU = orginal.Manf_SKU;
                foreach (ProdURL link in orginal.ProdUrls)
                {
                    link.ColorSeqNum = 0;
                    link.SeqNum = 0;
                    target.ProdUrls.Add(link);
                }
                target.Propagate = orginal.Propagate;
                target.FlagForDelete = orginal.FlagForDelete;
            }
            return target;
        }
        public static List<Color> RemoveAddsFromGatewayECommerce(List<Color> orginalColors)
        {
            // Keeps only colors with a nonzero ColorSeqNum, meaning stored ones, in their original
            // order; the input list itself is not changed.
            List<Color> gatewayColors = new List<Color>();
            foreach (Color color in orginalColors)
            {
                if (color.ColorSeqNum != 0)
                {
                    gatewayColors.Add(color);
                }
            }
            return gatewayColors;
        }
        #endregion

        #region Static Data Access

        public static bool HasInventory(int inColorSeqNum)
        {
            bool hasInventory = false;
            using (SqlCommand command = Database.DbLogon.SqlCommand)
            {
                // WITH (NOLOCK) reads without shared locks, so the count can include rows from
                // uncommitted transactions.
                command.CommandText =
@"  Select Count(*) From [dbo].[Inventory_AvailableInventorySeqNum] with (NoLock) Where ColorSeqNum = @csn ";
                SqlHelper.AddWithValue(command, "@csn", inColorSeqNum);

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        // COUNT(*) yields one row; a value above zero means inventory exists.
                        while (reader.Read())
                        {
                            if (reader.GetInt32(0) > 0)
                            {
                                hasInventory = true;
                                break;
                            }
                        }
                    }
                    reader.Close();
                }
            }
            return hasInventory;
        }

        public static bool Exists(int inColorSeqNum)
        {
            bool found = false;
            // Any exception is logged and reported as not found, so a failed query reads the same
            // as a missing color.
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = @"Select Count(*) From ColorDesc with (NoLock) where [ColorSeqNum] = @ColorSeqNum";
                    SqlHelper.AddWithValue(command, "@ColorSeqNum", inColorSeqNum);
                    if (SqlHelper.ExecuteScalar(command, 0) > 0)
                    {
                        found = true;
                    }
                }
            }
            catch (Exception exp)
            {
                LOG.Error(exp);
                found = false;
            }
            return found;
        }

        #endregion //Static Data Access

        #region Private Interface

        private bool HasChanges()
        {
            // Compares each current property with its loaded backing value across desc, add and
            // SKU; once one differs the remaining checks are skipped. RecoveryFee, TransDate and
            // the links are not compared, so Save's TransDate stamp ignores them.
            bool hasChanges = false;
            if (hasChanges == false)
            {
                if (PrivateColor != _colorDesc.GetBackingFieldValue("PrivateColor", ""))
                {
                    hasChanges = true;
                }
            }
            if (hasChanges == false)
            {
                if (ColorDescription != _colorDesc.GetBackingFieldValue("ColorDescription", ""))
                {
                    hasChanges = true;
                }
            }
            if (hasChanges == false)
            {
                if (ReOrderLevel != _colorDesc.GetBackingFieldValue("ReOrderLevel", 0.0))
                {
                    hasChanges = true;
                }
            }
            if (hasChanges == false)
            {
                if (ReOrderQty != _colorDesc.GetBackingFieldValue("ReOrderQty", 0.0))
                {
                    hasChanges = true;
                }
            }
            if (hasChanges == false)
            {
                if (EcColorID != _colorDesc.GetBackingFieldValue("EcColorID", ""))
                {
                    hasChanges = true;
                }
            }
            if (hasChanges == false)
            {
                if (GWPrivColorDesc != _colorDesc.GetBackingFieldValue("GWPrivColorDesc", false))
                {
                    hasChanges = true;
                }
            }
            if (hasChanges == false)
            {
                if (DoNotAverage != _colorDesc.GetBackingFieldValue("DoNotAverage", false))
                {
                    hasChanges = true;
                }
            }

            if (hasChanges == false)
            {
                if (ColorNum != _colorAdd.GetBackingFieldValue("ColorNum", ""))
                {
                    hasChanges = true;
                }
            }
            if (hasChanges == false)
            {
                if (PrivColorNum != _colorAdd.GetBackingFieldValue("PrivColorNum", ""))
                {
                    hasChanges = true;
                }
            }
            if (hasChanges == false)
            {
                if (ColorType != _colorAdd.GetBackingFieldValue("ColorType", 0))
                {
                    hasChanges = true;
                }
            }
            if (hasChanges == false)
            {
                // The stored status is read as a bool, false by default, and mapped to a
                // StatusFlag through StatusHelper.Get before comparing.
                if (StatusFlag != StatusHelper.Get(_colorAdd.GetBackingFieldValue("Status", false)))
                {
                    hasChanges = true;
                }
            }
            if (hasChanges == false)
            {
                // The stored inactive date is read as a string, "" by default, and parsed through
                // Date.DateFromString before comparing.
                if (InActiveDate != Date.DateFromString(_colorAdd.GetBackingFieldValue("InActiveDate", "")))
                {
                    hasChanges = true;
                }
            }
            if (hasChanges == false)
            {
                if (GWPrivColorNum != _colorAdd.GetBackingFieldValue("GWPrivColorNum", false))
                {
                    hasChanges = true;
                }
            }

            if (hasChanges == false)
            {
                if (SkuValue != _sku.GetBackingFieldValue("SkuValue", ""))
                {
                    hasChanges = true;
                }
            }
            if (hasChanges == false)
            {
                if (UPC != _sku.GetBackingFieldValue("UPC", ""))
                {
                    hasChanges = true;
                }
            }
            if (hasChanges == false)
            {
                if (SenderID != _sku.GetBackingFieldValue("SenderID", ""))
                {
                    hasChanges = true;
                }
            }
            if (hasChanges == false)
            {
                if (Manf_SKU != _sku.GetBackingFieldValue("Manf_SKU", ""))
                {
                    hasChanges = true;
                }
            }
            if (hasChanges == false)
            {
                if (BuyConversion != _colorDesc.GetBackingFieldValue("BuyConversion", 0.0))
                {
                    hasChanges = true;
                }
            }
            if (hasChanges == false)
            {
                if (SellConversion != _colorDesc.GetBackingFieldValue("SellConversion", 0.0))
                {
                    hasChanges = true;
                }
            }
            if (hasChanges == false)
            {
                // ShowOnWeb's backing value lives under the name "MMWeb" as an int, 0 by default,
                // mapped through DisplayOnWebsiteHelper.Get.
                if (ShowOnWeb != DisplayOnWebsiteHelper.Get(_colorDesc.GetBackingFieldValue("MMWeb", 0)))
                {
                    hasChanges = true;
                }
            }
            return hasChanges;
        }

        #endregion //Private Interface

        public override IDataValidator GetDataValidator()
        {
            // Save and Delete both use this validator. It wraps the composite check and adds the
            // desc's and add's own validators when those parts exist; the SKU and links add none.
            ColorValidator validator = new ColorValidator(this);

            if (_colorDesc != null)
            {
                validator.AddValidator(_colorDesc.GetDataValidator());
            }
            if (_colorAdd != null)
            {
                validator.AddValidator(_colorAdd.GetDataValidator());
            }

            return validator;
        }
    }
}
