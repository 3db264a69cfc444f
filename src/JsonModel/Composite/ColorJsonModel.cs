namespace Zenlavo.JsonModel.Composite
{
    using System;
    using System.Collections.Generic;
    using Converters;
    using Newtonsoft.Json;

    /// <summary>
    /// JSON model class for the <see cref="Model.Composite.Color" /> class.
    /// </summary>
    [JsonObject]
    public class ColorJsonModel
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        [JsonConstructor]
        private ColorJsonModel()
        {
            // Every field is given a non-null default, so any property missing from the incoming
            // JSON reads as an empty string, zero, false or an empty list rather than null; the
            // date fields are the exception and stay null.
            this.PriceListSeqNum = 0;
            this.PrivateDescription = "";
            this.SupplierDescription = "";
            this.ReOrderLevel = 0;
            this.ReOrderQuantity = 0;
            this.ColorSeqNum = 0;
            this.GatewayColorID = "";
            this.GatewayPrivateDescription = false;
            this.DoNotAverage = false;
            this.ColorDesc_InsertedBy = "";
            this.ColorDesc_InsertedDateTime = null;
            this.ColorDesc_LastChangedBy = "";
            this.ColorDesc_LastChangedDateTime = null;
            this.SupplierDescriptionNumber = "";
            this.PrivateDescriptionNumber = "";
            this.ColorType = 0;
            this.ColorTypeCaption = "";
            this.RecoveryFee = 0;
            // This default matches the fallback value passed to the enum converter on StatusFlag,
            // so a missing value and an unreadable value both end up Active.
            this.StatusFlag = Model.Flags.StatusFlag.Active;
            this.InActiveDate = null;
            this.TransactionDate = null;
            this.GatewayPrivateDescriptionNumber = false;
            this.ColorAdd_InsertedBy = "";
            this.ColorAdd_InsertedDateTime = null;
            this.ColorAdd_LastChangedBy = "";
            this.ColorAdd_LastChangedDateTime = null;
            this.SkuValue = "";
            this.UPC = "";
            this.SenderID = "";
            this.ManufacturerSKU = "";
            this.Sku_InsertedBy = "";
            this.Sku_InsertedDateTime = null;
            this.Sku_LastChangedBy = "";
            this.Sku_LastChangedDateTime = null;
            // The lists start empty rather than null, so callers and GenerateModel can iterate
            // over them without a null check when the JSON leaves them out.
            this.ProductUrls = new List<JsonModel.Common.ProdURLJsonModel>();

            this.HasSkuInEC = false;
            this.HasBundle = false;
            this.HasTemplates = false;
            this.InDisplays = false;
            this.FlagForDelete = false;
            this.Propagate = false;
            this.Attachments = new List<JsonModel.Common.AttachmentJsonModel>();
            this.Contracts = new List<JsonModel.Common.PM_ContractJsonModel>();
            this.InventoryAvailable = false;
            this.BuyConversion = 0;
            this.SellConversion = 0;
            // This default matches the fallback value passed to the ShowOnWeb converter, so a
            // missing value and an unreadable value both end up DoNotDisplay.
            this.ShowOnWeb = Model.Flags.DisplayOnWebsite.DoNotDisplay;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="color">The color.</param>
        public ColorJsonModel(Model.Composite.Color color)
            : this()
        {
            // A null color produces an object holding only the defaults from the private
            // constructor, rather than throwing.
            if (color != null)
            {
                this.PriceListSeqNum = color.PriceListSeqNum;
                this.PrivateDescription = color.PrivateColor;
                this.SupplierDescription = color.ColorDescription;
                this.ReOrderLevel = color.ReOrderLevel;
                this.ReOrderQuantity = color.ReOrderQty;
                this.ColorSeqNum = color.ColorSeqNum;
                this.GatewayColorID = color.EcColorID;
                this.GatewayPrivateDescription = color.GWPrivColorDesc;
                this.DoNotAverage = color.DoNotAverage;
                this.RecoveryFee = color.RecoveryFee;
                this.ColorDesc_InsertedBy = color.ColorDesc_InsertedBy;
                this.ColorDesc_InsertedDateTime = color.ColorDesc_InsertedDateTime;
                this.ColorDesc_LastChangedBy = color.ColorDesc_LastChangedBy;
                this.ColorDesc_LastChangedDateTime = color.ColorDesc_LastChangedDateTime;
                this.SupplierDescriptionNumber = color.ColorNum;
                this.PrivateDescriptionNumber = color.PrivColorNum;
                this.ColorType = color.ColorType;
                // ColorTypeCaption is exported here but GenerateModel never writes it back, so it
                // acts as read-only information for the receiving side.
                this.ColorTypeCaption = color.ColorTypeCaption;
                this.StatusFlag = color.StatusFlag;
                this.InActiveDate = color.InActiveDate;
                // TransactionDate goes out with the record but is not copied back by
                // GenerateModel.
                this.TransactionDate = color.TransDate;
                this.GatewayPrivateDescriptionNumber = color.GWPrivColorNum;
                this.ColorAdd_InsertedBy = color.ColorAdd_InsertedBy;
                this.ColorAdd_InsertedDateTime = color.ColorAdd_InsertedDateTime;
                this.ColorAdd_LastChangedBy = color.ColorAdd_LastChangedBy;
                this.ColorAdd_LastChangedDateTime = color.ColorAdd_LastChangedDateTime;
                this.SkuValue = color.SkuValue;
                this.UPC = color.UPC;
                this.SenderID = color.SenderID;
                this.ManufacturerSKU = color.Manf_SKU;
                this.Sku_InsertedBy = color.SKU_InsertedBy;
                this.Sku_InsertedDateTime = color.SKU_InsertedDateTime;
                this.Sku_LastChangedBy = color.SKU_LastChangedBy;
                this.Sku_LastChangedDateTime = color.SKU_LastChangedDateTime;
                this.HasSkuInEC = color.HasSkuInEC;
                this.HasBundle = color.HasBundle;
                this.HasTemplates = color.HasTemplates;
                this.InDisplays = color.InDisplays;
                // These two request flags are not copied from the record; they are always reset so
                // that a freshly exported object never asks for a delete or a propagation.
                this.FlagForDelete = false;
                this.Propagate = false;
                // The has-SKU, bundle, template, display and inventory flags are only exported;
                // GenerateModel leaves the stored record's values for them unchanged.
                this.InventoryAvailable = color.InventoryAvailable;
                this.BuyConversion = color.BuyConversion;
                this.SellConversion = color.SellConversion;
                this.ShowOnWeb = color.ShowOnWeb;

                // The attachment list is rebuilt only when the source has entries, so an absent or
                // empty source leaves the empty list from the default constructor in place.
                if ((color.Attachments != null) &&
                    (color.Attachments.Count > 0))
                {
                    this.Attachments = new List<JsonModel.Common.AttachmentJsonModel>();
                    foreach (Model.Common.Attachments.Attachment attachment in color.Attachments)
                    {
                        this.Attachments.Add(new JsonModel.Common.AttachmentJsonModel(attachment));
                    }
                }

                // Unlike attachments, ProdUrls and Contracts are iterated without a null check, so
                // this constructor expects the record to supply non-null collections for them.
                this.ProductUrls = new List<JsonModel.Common.ProdURLJsonModel>();
                foreach (Model.Common.ProdURL product in color.ProdUrls)
                {
                    this.ProductUrls.Add(new JsonModel.Common.ProdURLJsonModel(product));
                }

                // Contracts are appended to the list created by the default constructor instead of
                // to a freshly created list.
                foreach (Model.Common.PM_Contract contract in color.Contracts)
                {
                    this.Contracts.Add(new JsonModel.Common.PM_ContractJsonModel(contract));
                }
            }
        }

        /// <summary>
        /// The price list sequence number.
        /// </summary>
        [JsonProperty]
        public int PriceListSeqNum
        {
            get;
            private set;
        }

        /// <summary>
        /// The private description for this color.
        /// </summary>
        [JsonProperty]
        public string PrivateDescription
        {
            get;
            private set;
        }

        /// <summary>
        /// The supplier description for this color.
        /// </summary>
        [JsonProperty]
        public string SupplierDescription
        {
            get;
            private set;
        }

        /// <summary>
        /// The low inventory amount.
        /// </summary>
        [JsonProperty]
        public double ReOrderLevel
        {
            get;
            private set;
        }

        /// <summary>
        /// The amount of Color to replenish when Color reaches its Low Inventory Amount.
        /// </summary>
        [JsonProperty]
        public double ReOrderQuantity
        {
            get;
            private set;
        }

        /// <summary>
        /// The unique sequence number for the Color.
        /// </summary>
        [JsonProperty]
        public int ColorSeqNum
        {
            get;
            private set;
        }

        /// <summary>
        /// The gateway color ID.
        /// </summary>
        [JsonProperty]
        public string GatewayColorID
        {
            get;
            private set;
        }

        /// <summary>
        /// Gateway private description flag.
        /// </summary>
        [JsonProperty]
        public bool GatewayPrivateDescription
        {
            get;
            private set;
        }

        /// <summary>
        /// Does not average flag. If true, do not use this item as an ingredient for FinishedColors.
        /// </summary>
        [JsonProperty]
        public bool DoNotAverage
        {
            get;
            private set;
        }

        /// <summary>
        /// The recovery fee.
        /// </summary>
        [JsonProperty]
        public double RecoveryFee
        {
            get;
            private set;
        }

        /// <summary>
        /// How many should we buy every time we re-order?
        /// </summary>
        [JsonProperty]
        public double BuyConversion
        {
            get;
            private set;
        }

        /// <summary>
        /// How many units found in one lot for purchasing?
        /// </summary>
        [JsonProperty]
        public double SellConversion
        {
            get;
            private set;
        }

        /// <summary>
        /// Flag indicating whether the color should be show on the web.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Model.Flags.DisplayOnWebsite.DoNotDisplay)]
        public Model.Flags.DisplayOnWebsite ShowOnWeb
        {
            // This is the only property with a public setter, so callers can change ShowOnWeb
            // after construction; every other value is fixed once the object has been built or
            // deserialized.
            get;
            set;
        }

        /// <summary>
        /// The user who inserted information about the color to the database.
        /// </summary>
        [JsonProperty]
        public string ColorDesc_InsertedBy
        {
            get;
            private set;
        }

        /// <summary>
        /// The date and time when information about the color row was inserted into the database.
        /// </summary>
        [JsonProperty]
        public DateTime? ColorDesc_InsertedDateTime
        {
            get;
            private set;
        }

        /// <summary>
        /// The user who last changed the row in the database.
        /// </summary>
        [JsonProperty]
        public string ColorDesc_LastChangedBy
        {
            get;
            private set;
        }

        /// <summary>
        /// The date and time stamp for since the last edit to this color row.
        /// </summary>
        [JsonProperty]
        public DateTime? ColorDesc_LastChangedDateTime
        {
            get;
            private set;
        }

        /// <summary>
        /// The supplier description number for the color.
        /// </summary>
        [JsonProperty]
        public string SupplierDescriptionNumber
        {
            get;
            private set;
        }

        /// <summary>
        /// The private description number for the color.
        /// </summary>
        [JsonProperty]
        public string PrivateDescriptionNumber
        {
            get;
            private set;
        }

        /// <summary>
        /// Color type.
        /// </summary>
        [JsonProperty]
        public int ColorType
        {
            get;
            private set;
        }

        /// <summary>
        /// Color type caption.
        /// </summary>
        [JsonProperty]
        public string ColorTypeCaption
        {
            get;
            private set;
        }

        /// <summary>
        /// The status flag.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Model.Flags.StatusFlag.Active)]
        public Model.Flags.StatusFlag StatusFlag
        {
            get;
            private set;
        }

        /// <summary>
        /// The inactive date.
        /// </summary>
        [JsonProperty]
        public Model.Types.Date InActiveDate
        {
            get;
            private set;
        }

        /// <summary>
        /// Transaction date.
        /// </summary>
        [JsonProperty]
        public Model.Types.Date TransactionDate
        {
            get;
            private set;
        }

        /// <summary>
        /// Gateway private description number flag.
        /// </summary>
        [JsonProperty]
        public bool GatewayPrivateDescriptionNumber
        {
            get;
            private set;
        }

        /// <summary>
        /// The user who inserted information about the color add to the database.
        /// </summary>
        [JsonProperty]
        public string ColorAdd_InsertedBy
        {
            get;
            private set;
        }

        /// <summary>
        /// The date and time when information about the color add row was inserted into the database.
        /// </summary>
        [JsonProperty]
        public DateTime? ColorAdd_InsertedDateTime
        {
            get;
            private set;
        }

        /// <summary>
        /// The user who last changed the color add row in the database.
        /// </summary>
        [JsonProperty]
        public string ColorAdd_LastChangedBy
        {
            get;
            private set;
        }

        /// <summary>
        /// The date and time stamp for since the last edit to this color add row.
        /// </summary>
        [JsonProperty]
        public DateTime? ColorAdd_LastChangedDateTime
        {
            get;
            private set;
        }

        /// <summary>
        /// Sku value.
        /// </summary>
        [JsonProperty]
        public string SkuValue
        {
            get;
            private set;
        }

        /// <summary>
        /// The UPC number.
        /// </summary>
        [JsonProperty]
        public string UPC
        {
            get;
            private set;
        }

        /// <summary>
        /// The Sender ID.
        /// </summary>
        [JsonProperty]
        public string SenderID
        {
            get;
            private set;
        }

        /// <summary>
        /// The manufacturer's SKU.
        /// </summary>
        [JsonProperty]
        public string ManufacturerSKU
        {
            get;
            private set;
        }

        /// <summary>
        /// The user who inserted information about the Sku to the database.
        /// </summary>
        [JsonProperty]
        public string Sku_InsertedBy
        {
            get;
            private set;
        }

        /// <summary>
        /// The date and time when information about the Sku was inserted into the database.
        /// </summary>
        [JsonProperty]
        public DateTime? Sku_InsertedDateTime
        {
            get;
            private set;
        }

        /// <summary>
        /// The user who last changed the Sku row in the database.
        /// </summary>
        [JsonProperty]
        public string Sku_LastChangedBy
        {
            get;
            private set;
        }

        /// <summary>
        /// The date and time stamp for since the last edit to this Sku row.
        /// </summary>
        [JsonProperty]
        public DateTime? Sku_LastChangedDateTime
        {
            get;
            private set;
        }

        /// <summary>
        /// Attachments.
        /// </summary>
        [JsonProperty]
        public List<Common.AttachmentJsonModel> Attachments
        {
            get;
            // The internal setters let other code in this assembly replace the attachment and
            // contract lists after construction.
            internal set;
        }

        /// <summary>
        /// Contracts.
        /// </summary>
        [JsonProperty]
        public List<Common.PM_ContractJsonModel> Contracts
        {
            get;
            internal set;
        }

        /// <summary>
        /// Product Urls.
        /// </summary>
        [JsonProperty]
        public List<Common.ProdURLJsonModel> ProductUrls
        {
            get;
            private set;
        }

        /// <summary>
        /// Has sku in EC.
        /// </summary>
        [JsonProperty]
        public bool HasSkuInEC
        {
            get;
            private set;
        }

        /// <summary>
        /// Has bundle.
        /// </summary>
        [JsonProperty]
        public bool HasBundle
        {
            get;
            private set;
        }

        /// <summary>
        /// Has templates for pattern explode.
        /// </summary>
        [JsonProperty]
        public bool HasTemplates
        {
            get;
            private set;
        }

        /// <summary>
        /// Is item inside of display templates.
        /// </summary>
        [JsonProperty]
        public bool InDisplays
        {
            get;
            private set;
        }

        /// <summary>
        /// Flag for delete.
        /// </summary>
        [JsonProperty]
        public bool FlagForDelete
        {
            get;
            private set;
        }

        /// <summary>
        /// Propagate to children.
        /// </summary>
        [JsonProperty]
        public bool Propagate
        {
            get;
            private set;
        }

        /// <summary>
        /// Inventory available flag.
        /// </summary>
        [JsonProperty]
        public bool InventoryAvailable
        {
            get;
            private set;
        }

        /// <summary>
        /// Generates a model object for this JSON object.
        /// </summary>
        /// <returns>The model object.</returns>
        public Model.Composite.Color GenerateModel()
        {
            // Loads the existing record by ColorSeqNum so that values not carried by this JSON
            // (such as HasSkuInEC, HasBundle, HasTemplates, InDisplays, InventoryAvailable and
            // ColorTypeCaption) keep what the stored record already holds; only the fields
            // assigned below are overwritten.
            Model.Composite.Color color = Model.Composite.Color.Get(this.ColorSeqNum);

            if (color == null)
            {
                // No stored record was found for this sequence number, so a fresh record is built
                // from a null description and every field is filled from this JSON object.
                color = new Model.Composite.Color((Model.Common.ColorDesc)null);
            }

            color.PriceListSeqNum = this.PriceListSeqNum;
            color.PrivateColor = this.PrivateDescription;
            color.ColorDescription = this.SupplierDescription;
            color.ReOrderLevel = this.ReOrderLevel;
            color.ReOrderQty = this.ReOrderQuantity;
            // Writing ColorSeqNum back after the lookup means a newly created record takes the
            // sequence number that was sent, including zero when none was given.
            color.ColorSeqNum = this.ColorSeqNum;
            color.EcColorID = this.GatewayColorID;
            color.GWPrivColorDesc = this.GatewayPrivateDescription;
            color.DoNotAverage = this.DoNotAverage;
            color.RecoveryFee = this.RecoveryFee;
            color.ColorDesc_InsertedBy = this.ColorDesc_InsertedBy;
            color.ColorDesc_InsertedDateTime = this.ColorDesc_InsertedDateTime;
            color.ColorDesc_LastChangedBy = this.ColorDesc_LastChangedBy;
            color.ColorDesc_LastChangedDateTime = this.ColorDesc_LastChangedDateTime;
            color.ColorNum = this.SupplierDescriptionNumber;
            color.PrivColorNum = this.PrivateDescriptionNumber;
            color.ColorType = this.ColorType;
            color.StatusFlag = this.StatusFlag;
            color.InActiveDate = this.InActiveDate;
            color.GWPrivColorNum = this.GatewayPrivateDescriptionNumber;
            color.ColorAdd_InsertedBy = this.ColorAdd_InsertedBy;
            color.ColorAdd_InsertedDateTime = this.ColorAdd_InsertedDateTime;
            color.ColorAdd_LastChangedBy = this.ColorAdd_LastChangedBy;
            color.ColorAdd_LastChangedDateTime = this.ColorAdd_LastChangedDateTime;
            color.SkuValue = this.SkuValue;
            color.UPC = this.UPC;
            color.SenderID = this.SenderID;
            color.Manf_SKU = this.ManufacturerSKU;
            color.SKU_InsertedBy = this.Sku_InsertedBy;
            color.SKU_InsertedDateTime = this.Sku_InsertedDateTime;
            color.SKU_LastChangedBy = this.Sku_LastChangedBy;
            color.SKU_LastChangedDateTime = this.Sku_LastChangedDateTime;
            // FlagForDelete and Propagate are always false when built from a record, so only a
            // deserialized payload can set them to true here.
            color.FlagForDelete = this.FlagForDelete;
            color.Propagate = this.Propagate;
            color.BuyConversion = this.BuyConversion;
            color.SellConversion = this.SellConversion;
            color.ShowOnWeb = this.ShowOnWeb;

            // ProductUrls can be null here when the incoming JSON sets it to null explicitly; in
            // that case the record's existing links are left untouched.
            if (this.ProductUrls != null)
            {
                Model.Common.ProdURL product = null;
                bool foundMatch;

                foreach (JsonModel.Common.ProdURLJsonModel jsonProduct in this.ProductUrls)
                {
                    // Each JSON link is turned into a model object before matching, so its SeqNum
                    // can be compared with the links the record already holds.
                    product = jsonProduct.GenerateModel();
                    foundMatch = false;

                    // Product links are matched on SeqNum. A matching link is merged in place and
                    // the loop stops at the first match, so if the record holds duplicate sequence
                    // numbers, only the first one is updated.
                    foreach (Model.Common.ProdURL color_Product in color.ProdUrls)
                    {
                        if (color_Product.SeqNum == product.SeqNum)
                        {
                            color_Product.Merge(product);
                            foundMatch = true;
                            break;
                        }
                    }

                    // An unmatched link is appended, and links already on the record but absent
                    // from the JSON are never removed, so this step only adds or updates and never
                    // deletes.
                    if (!foundMatch)
                    {
                        color.ProdUrls.Add(product);
                    }
                }
            }

            return color;
        }
    }
}
