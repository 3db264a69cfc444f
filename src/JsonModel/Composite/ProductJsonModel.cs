/*
 * Carries a product's pricing, add-on, cost and color data from a Product into JSON. The public
 * constructor wraps each part of the product in its JSON model, then keeps ProdAdd or RollAdd
 * depending on the inventory type. The private constructor gives Json.NET the defaults. Setters
 * are private, so values come only from the constructors or from deserialization.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Common;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Composite
{
    [JsonObject]
    public class ProductJsonModel
    {
        [JsonConstructor]
        private ProductJsonModel()
        {
            // These defaults also apply when the public constructor receives a null product: type
            // Item, no sub-models, and empty cost and color lists that the public constructor
            // appends to.
            this.InventoryType = InventoryType.Item;
            this.PriceList = null;
            this.ProdOnSale = null;
            this.PriceEc = null;
            this.ProdAdd = null;
            this.RollAdd = null;

            this.ProductCosts = new List<ProdCostJsonModel>();
            this.Colors = new List<ColorJsonModel>();
        }


        /// <summary>
        /// A null product leaves the defaults in place instead of throwing.
        /// </summary>
        public ProductJsonModel(Product product) : this()
        {
            if (product != null)
            {
                this.InventoryType = product.InventoryType;
                this.PriceList = new PriceListJsonModel(product.PriceList);
                this.ProdOnSale = new ProdOnSaleJsonModel(product.ProdOnSale);
                this.PriceEc = new PriceEcJsonModel(product.PriceEc);
                this.ProdAdd = new ProdAddJsonModel(product.ProdAdd);
                this.RollAdd = new RollAddJsonModel(product.RollAdd);
                // Both add-on models are built first, and the one that does not fit the inventory
                // type is then discarded. Item and Service keep ProdAdd, Roll keeps RollAdd, and
                // any other type keeps neither. For example, a Roll product ends with ProdAdd null
                // and RollAdd set.
                if (product.InventoryType == InventoryType.Item)
                {
                    this.RollAdd = null;
                }
                else if (product.InventoryType == InventoryType.Roll)
                {
                    this.ProdAdd = null;
                }
                else if (product.InventoryType == InventoryType.Service)
                {
                    this.RollAdd = null;
                }
                else
                {
                    this.ProdAdd = null;
                    this.RollAdd = null;
                }

                // product.ProdCosts and product.Colors must not be null. Each entry is wrapped in
                // enumeration order.
                foreach (var cost in product.ProdCosts)
                {
                    this.ProductCosts.Add(new ProdCostJsonModel(cost));
                }

                foreach (var color in product.Colors)
                {
                    this.Colors.Add(new ColorJsonModel(color));
                }

            }
        }

        /// <summary>
        /// Json.NET can assign these private setters during deserialization because each property
        /// carries JsonProperty.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), InventoryType.Item)]
        public InventoryType InventoryType { get; private set; }

        [JsonProperty]
        public PriceListJsonModel PriceList { get; private set; }

        [JsonProperty]
        public ProdAddJsonModel ProdAdd { get; private set; }

        [JsonProperty]
        public PriceEcJsonModel PriceEc { get; private set; }

        [JsonProperty]
        public RollAddJsonModel RollAdd { get; private set; }

        [JsonProperty]
        public ProdOnSaleJsonModel ProdOnSale { get; private set; }

        [JsonProperty]
        public List<ProdCostJsonModel> ProductCosts { get; private set; }

        [JsonProperty]
        public List<ColorJsonModel> Colors { get; private set; }

        public Product GenerateModel()
        {
            return null;
        }
    }
}
