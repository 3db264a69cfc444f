/*
 * Represents one price level in JSON, with its PriceType, optional formula and price, and converts
 * it to the composite ProductPriceLevel. PriceCalculationParametersJsonModel uses it in both
 * directions for its Prices list.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;

namespace Zenlavo.JsonModel.Composite
{
    [JsonObject]
    public class ProductPriceLevelJsonModel
    {
        #region Constructors
        [JsonConstructor]
        public ProductPriceLevelJsonModel()
        {
            this.PriceType = PriceType.None;
            this.Formula = null;
            this.Price = 0;
            
        }
        public ProductPriceLevelJsonModel(Model.Composite.ProductPriceLevel inPPL)
        {
            this.PriceType = inPPL.PriceType;
            this.Formula = inPPL.Formula;
            this.Price = inPPL.Price;
        }
        #endregion
        #region members
        /// <summary>
        /// The converter is given PriceType.None, the same value the default constructor assigns.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), PriceType.None)]
        public PriceType PriceType { get; set; }
        [JsonProperty]
        public string Formula { get; set; }
        [JsonProperty]
        public double Price { get; set; }
        #endregion

        #region methods
        public Model.Composite.ProductPriceLevel GenerateModel()
        {
            // PriceType becomes the dictionary key when PriceCalculationParametersJsonModel
            // rebuilds its prices, so an entry left at None collides with any other None entry.
            Model.Composite.ProductPriceLevel priceLevel = new Model.Composite.ProductPriceLevel()
            {
                PriceType = this.PriceType,
                Formula = this.Formula,
                Price = this.Price
            };

            return priceLevel;
        }

        #endregion
    }
}
