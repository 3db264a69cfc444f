/*
 * Holds the filters of a product search as received in JSON and turns them into a ProductFind
 * through GetModel. The constructor sets the values that properties missing from a request keep.
 * GetModel copies each field across, and converts the nested range and optional-value models and
 * each refresh entry through their own conversion methods. List fields are assigned by reference,
 * so the ProductFind and this object share the same list instances.
 */
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.Products;
using Zenlavo.Model.Find;
using Zenlavo.Model.Find.Product;
using Zenlavo.Model.Flags;
using System.Collections.Generic;



namespace Zenlavo.JsonModel.Find
{
    [JsonObject]
    public class ProductFindJsonModel : AbstractFindFilterJsonModel
    {
        #region Constructor

        /// <summary>
        /// Json.NET calls this constructor and then assigns only the properties present in the
        /// JSON. Every value set here is therefore what a missing property means: for example, a
        /// request without Active keeps ActiveInactive.Active.
        /// </summary>
        [JsonConstructor]
        public ProductFindJsonModel()
            : base()
        {
            //Properties
            SmartSearchString = "";
            ProductType = InventoryTypeForFind.All;
            // Single-value filters such as PrivateSupplier, Supplier, SupplierStyleName and
            // InactiveDate are not set here, so they stay null unless the request sends them.
            Stores = null;
            ProductCodes = null;
            PrivateSuppliers = null;
            PrivateStyleNames = null;
            PrivateStyleNumbers = null;
            PrivateCollections = null;
            PrivateDescription = "";
            PrivateDescriptionNumber = "";
            Manufacturers = null;
            Suppliers = null;
            SupplierStyleNames = null;
            SupplierStyleNumbers = null;
            SupplierCollections = null;
            SupplierDescription = "";
            SupplierDescriptionNumber = "";
            FreeTexts = null;
            FOBPoint = null;
            FOBPoints = null;
            Warranty = 0;
            FiberTypes = null;
            Units = null;
            ToxicityNumber = "";
            ECAccountNumbers = null;
            SKU = "";
            ManufacturerSKU = "";
            ProductSets = null;
            PileWeight = new ValueRange<double?>();
            InputDate = new ValueRange<Model.Types.Date>();
            TransactionDate = new ValueRange<Model.Types.Date>();
            Active = ActiveInactive.Active;
            EntryTypes = null;

            // Size, Price, Cost, Sampled and Displayed start as empty models, so GetModel converts
            // them. A request that sends null for one of them makes GetModel pass null instead.
            Size = new SizeRangeJsonModel();
            Price = new PriceRangeJsonModel();
            Cost = new CostRangeJsonModel();

            Sampled = new OptionalFindValueJsonModel<string>();
            Displayed = new OptionalFindValueJsonModel<string>();
            MeasureProductsOnly = false;
            OnlyDeletableProducts = false;
            ProductFindType = ProductFindType.Standard;

            ProductRefreshList = null;
            IncludeColors = false;
            HasRecoveryFee = false;
            Manufacturer = "";
        }

        #endregion

        #region Properties


        /// <summary>
        /// A null or unreadable product type is replaced by the default passed in this attribute,
        /// InventoryType.Unknown. A missing one keeps InventoryTypeForFind.All from the
        /// constructor.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(Converters.ZenlavoEnumConverter), InventoryType.Unknown)]
        public InventoryTypeForFind ProductType { get; set; }

        [JsonProperty]
        public List<int> Stores { get; set; }

        [JsonProperty]
        public List<string> ProductCodes { get; set; }

        [JsonProperty]
        public string PrivateSupplier { get; set; }

        [JsonProperty]
        public string PrivateStyleName { get; set; }

        [JsonProperty]
        public string PrivateStyleNumber { get; set; }

        [JsonProperty]
        public string PrivateCollection { get; set; }

        /// <summary>
        /// Json.NET ignores the list forms of the private filters, so a request never fills them.
        /// Only the single strings above come from JSON, and these lists reach ProductFind only
        /// when code sets them.
        /// </summary>
        [JsonIgnore]
        public List<string> PrivateSuppliers { get; set; }

        [JsonIgnore]
        public List<string> PrivateStyleNames { get; set; }

        [JsonIgnore]
        public List<string> PrivateStyleNumbers { get; set; }

        [JsonIgnore]
        public List<string> PrivateCollections { get; set; }

        [JsonProperty]
        public string PrivateDescription { get; set; }

        [JsonProperty]
        public string PrivateDescriptionNumber { get; set; }

        /// <summary>
        /// Json.NET ignores Manufacturers, so a request can only give the single Manufacturer
        /// string below.
        /// </summary>
        [JsonIgnore]
        public List<string> Manufacturers { get; set; }

        [JsonProperty]
        public string Manufacturer { get; set; }

        [JsonProperty]
        public string Supplier { get; set; }

        [JsonProperty]
        public string SupplierStyleName { get; set; }

        [JsonProperty]
        public string SupplierStyleNumber { get; set; }

        [JsonProperty]
        public string SupplierCollection { get; set; }

        /// <summary>
        /// Like the private lists, the supplier lists are ignored by Json.NET and carry only what
        /// code assigns.
        /// </summary>
        [JsonIgnore]
        public List<string> Suppliers { get; set; }

        [JsonIgnore]
        public List<string> SupplierStyleNames { get; set; }

        [JsonIgnore]
        public List<string> SupplierStyleNumbers { get; set; }

        [JsonIgnore]
        public List<string> SupplierCollections { get; set; }

        [JsonProperty]
        public string SupplierDescription { get; set; }

        [JsonProperty]
        public string SupplierDescriptionNumber { get; set; }

        [JsonProperty]
        public List<string> FreeTexts { get; set; }

        [JsonProperty]
        public string FOBPoint { get; set; }

        /// <summary>
        /// FOBPoints is ignored by Json.NET; requests set only the single FOBPoint.
        /// </summary>
        [JsonIgnore]
        public List<string> FOBPoints { get; set; }

        [JsonProperty]
        public int Warranty { get; set; }

        [JsonProperty]
        public List<int> FiberTypes { get; set; }

        [JsonProperty]
        public List<string> Units { get; set; }

        [JsonProperty]
        public string ToxicityNumber { get; set; }

        [JsonProperty]
        public List<string> ECAccountNumbers { get; set; }

        [JsonProperty]
        public string SKU { get; set; }

        [JsonProperty]
        public string ManufacturerSKU { get; set; }

        [JsonProperty]
        public List<int> ProductSets { get; set; }

        [JsonProperty]
        public ValueRange<double?> PileWeight { get; set; }

        [JsonProperty]
        public ValueRange<Model.Types.Date> InputDate { get; set; }

        [JsonProperty]
        public ValueRange<Model.Types.Date> TransactionDate { get; set; }

        [JsonProperty]
        public ValueRange<Model.Types.Date> InactiveDate { get; set; }

        /// <summary>
        /// A missing Active keeps the constructor's value, and a null or unreadable one also
        /// becomes Active through the converter default, so every failure path gives the same
        /// result.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(Converters.ZenlavoEnumConverter), Model.Find.ActiveInactive.Active)]
        public ActiveInactive Active { get; set; }

        /// <summary>
        /// Each entry type is written by its name, and read from a name or a number, through
        /// StringEnumConverter.
        /// </summary>
        [JsonProperty(ItemConverterType = typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public List<EntryTypeFlag> EntryTypes { get; set; }

        [JsonProperty]
        public bool HasRecoveryFee { get; set; }

        #endregion

        [JsonProperty]
        public SizeRangeJsonModel Size { get; set; }

        [JsonProperty]
        public PriceRangeJsonModel Price { get; set; }

        [JsonProperty]
        public CostRangeJsonModel Cost { get; set; }

        [JsonProperty]
        public OptionalFindValueJsonModel<string> Sampled { get; set; }

        [JsonProperty]
        public OptionalFindValueJsonModel<string> Displayed { get; set; }

        [JsonProperty]
        public bool MeasureProductsOnly { get; set; }

        [JsonProperty]
        public bool OnlyDeletableProducts { get; set; }

        /// <summary>
        /// A null or unreadable ProductFindType falls back to Standard, the same value a missing
        /// one keeps.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(Converters.ZenlavoEnumConverter), ProductFindType.Standard)]
        public ProductFindType ProductFindType { get; set; }

        /// <summary>
        /// Each entry is turned into a ProductSequenceNumber by GetModel. A null list leaves the
        /// ProductFind list unset.
        /// </summary>
        [JsonProperty]
        public List<ProductRefreshJsonModel> ProductRefreshList { get; set; }

        [JsonProperty]
        public bool IncludeColors { get; set; }

        #region Public Methods

        /// <summary>
        /// Builds a new ProductFind on each call. Scalars are copied, lists are shared with this
        /// object, and nested JSON models are converted by their own GetModel.
        /// </summary>
        public ProductFind GetModel()
        {
            ProductFind model = new ProductFind();

            model.SmartSearchString = this.SmartSearchString;
            model.ProductType = this.ProductType;
            model.Stores = this.Stores;
            model.ProductCodes = this.ProductCodes;
            model.PrivateSupplier = this.PrivateSupplier;
            model.PrivateStyleName = this.PrivateStyleName;
            model.PrivateStyleNumber = this.PrivateStyleNumber;
            model.PrivateCollection = this.PrivateCollection;
            model.PrivateSuppliers = this.PrivateSuppliers;
            model.PrivateStyleNames = this.PrivateStyleNames;
            model.PrivateStyleNumbers = this.PrivateStyleNumbers;
            model.PrivateCollections = this.PrivateCollections;
            model.PrivateDescription = this.PrivateDescription;
            model.PrivateDescriptionNumber = this.PrivateDescriptionNumber;
            model.Manufacturers = this.Manufacturers;
            model.Manufacturer = this.Manufacturer;
            model.Supplier = this.Supplier;
            model.SupplierStyleName = this.SupplierStyleName;
            model.SupplierStyleNumber = this.SupplierStyleNumber;
            model.SupplierCollection = this.SupplierCollection;
            model.Suppliers = this.Suppliers;
            model.SupplierStyleNames = this.SupplierStyleNames;
            model.SupplierStyleNumbers = this.SupplierStyleNumbers;
            model.SupplierCollections = this.SupplierCollections;
            model.SupplierDescription = this.SupplierDescription;
            model.SupplierDescriptionNumber = this.SupplierDescriptionNumber;
            model.FreeTexts = this.FreeTexts;
            model.FOBPoint = this.FOBPoint;
            model.FOBPoints = this.FOBPoints;
            model.Warranty = this.Warranty;
            model.FiberTypes = this.FiberTypes;
            model.Units = this.Units;
            model.ToxicityNumber = this.ToxicityNumber;
            model.ECAccountNumbers = this.ECAccountNumbers;
            model.SKU = this.SKU;
            model.ManufacturerSKU = this.ManufacturerSKU;
            model.ProductSets = this.ProductSets;
            model.PileWeight = this.PileWeight;
            model.InputDate = this.InputDate;
            model.TransactionDate = this.TransactionDate;
            model.InactiveDate = this.InactiveDate;
            model.Active = this.Active;
            model.EntryTypes = this.EntryTypes;
            model.HasRecoveryFee = this.HasRecoveryFee;
            // Each nested model is converted only when it is present, so a null Size, Price, Cost,
            // Sampled or Displayed reaches ProductFind as null instead of throwing.
            model.Size = this.Size != null ? Size.GetModel() : null;
            model.Price = this.Price != null ? Price.GetModel() : null;
            model.Cost = this.Cost != null ? Cost.GetModel() : null;
            model.Sampled = this.Sampled != null ? Sampled.GetModel() : null;
            model.Displayed = this.Displayed != null ? Displayed.GetModel() : null;
            model.MeasureProductsOnly = this.MeasureProductsOnly;
            model.OnlyDeletableProducts = this.OnlyDeletableProducts;
            model.ProductFindType = this.ProductFindType;
            model.IncludeColors = IncludeColors;

            // RefreshList is copied as is, while ProductRefreshList below is rebuilt item by item.
            model.RefreshList = RefreshList;

            // A null ProductRefreshList leaves the model's list unassigned, and an empty one gives
            // an empty list. For example, two entries give two ProductSequenceNumbers, added in
            // the order they arrived.
            if (ProductRefreshList != null)
            {
                model.ProductRefreshList = new List<ProductSequenceNumber>();
                ProductSequenceNumber psn = null;

                foreach (ProductRefreshJsonModel jsonProduct in ProductRefreshList)
                {
                    psn = jsonProduct.GenerateModel();
                    model.ProductRefreshList.Add(psn);
                }
            }

            return model;
        }

        #endregion
    }
}
