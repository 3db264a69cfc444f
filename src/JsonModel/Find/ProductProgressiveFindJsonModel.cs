/*
 * Carries the product progressive-search selections between JSON and ProductProgressiveFind. Every
 * selection is a list that the parameterless constructor sets empty, so a JSON body that omits one
 * leaves it empty rather than null. The other constructor copies each list out of a
 * ProductProgressiveFind. On the way it renames PrivateStyles, Styles, StyleNumbers and
 * Collections to PrivateStyleNames, SupplierStyleNames, SupplierStyleNumbers and
 * SupplierCollections.
 */
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.Products;
using Zenlavo.Model.Find.Product;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Find
{
    /// <summary>
    /// Unlike the other find models here, it does not derive from AbstractFindFilterJsonModel, so
    /// it carries no inherited search string or refresh list.
    /// </summary>
    [JsonObject]
    public class ProductProgressiveFindJsonModel
    {
        [JsonConstructor]
        public ProductProgressiveFindJsonModel()
        {
            ProductCodes = new List<string>();
            Stores = new List<int>();
            PrivateSuppliers = new List<string>();
            PrivateStyleNames = new List<string>();
            PrivateStyleNumbers = new List<string>();
            PrivateCollections = new List<string>();
            Manufacturers = new List<string>();
            Suppliers = new List<string>();
            SupplierStyleNames = new List<string>();
            SupplierStyleNumbers = new List<string>();
            SupplierCollections = new List<string>();
        }

        /// <summary>
        /// Each list is a new List built from the source, so later changes to ppf's lists do not
        /// reach this object. A null list on ppf makes the List constructor throw
        /// ArgumentNullException. All the empty lists created by this() are replaced.
        /// </summary>
        public ProductProgressiveFindJsonModel(ProductProgressiveFind ppf) : this()
        {
            ProductCodes = new List<string>(ppf.ProductCodes);
            Stores = new List<int>(ppf.Stores);
            PrivateSuppliers = new List<string>(ppf.PrivateSuppliers);
            PrivateStyleNames = new List<string>(ppf.PrivateStyles);
            PrivateStyleNumbers = new List<string>(ppf.PrivateStyleNumbers);
            PrivateCollections = new List<string>(ppf.PrivateCollections);
            Manufacturers = new List<string>(ppf.Manufacturers);
            Suppliers = new List<string>(ppf.Suppliers);
            SupplierStyleNames = new List<string>(ppf.Styles);
            SupplierStyleNumbers = new List<string>(ppf.StyleNumbers);
            SupplierCollections = new List<string>(ppf.Collections);
        }

        [JsonProperty]
        public List<string> ProductCodes { get; set; }

        [JsonProperty]
        public List<int> Stores { get; set; }

        [JsonProperty]
        public List<string> PrivateSuppliers { get; set; }

        [JsonProperty]
        public List<string> PrivateStyleNames { get; set; }

        [JsonProperty]
        public List<string> PrivateStyleNumbers { get; set; }

        [JsonProperty]
        public List<string> PrivateCollections { get; set; }

        [JsonProperty]
        public List<string> Manufacturers { get; set; }

        [JsonProperty]
        public List<string> Suppliers { get; set; }

        [JsonProperty]
        public List<string> SupplierStyleNames { get; set; }

        [JsonProperty]
        public List<string> SupplierStyleNumbers { get; set; }

        [JsonProperty]
        public List<string> SupplierCollections { get; set; }
    }
}
