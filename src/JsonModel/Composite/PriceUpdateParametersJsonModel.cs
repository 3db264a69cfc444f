/*
 * Carries the kind of price update to run, together with the product search criteria that pick
 * which products it applies to, and converts both to and from the composite PriceUpdateParameters
 * model.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Flags;
using loc = Zenlavo.Model.Find.Product;
using rCom = Zenlavo.Model.Composite;

namespace Zenlavo.JsonModel.Composite
{
    public class PriceUpdateParametersJsonModel
    {


        #region Constructors

        [JsonConstructor]
        public PriceUpdateParametersJsonModel()
        {
            UpdateType = UpdatePricesUpdateTypeFlag.None;
            ProductFind = null;
        }

        #endregion
        #region Members
        [JsonProperty]
        public UpdatePricesUpdateTypeFlag UpdateType { get; set; }
        [JsonProperty]
        public loc.ProductFind ProductFind { get; set; }
        #endregion

        #region Methods
        public rCom.PriceUpdateParameters GenerateModel()
        {
            // ProductFind is handed over as is, with no JSON-specific copy of the search criteria.
            return new rCom.PriceUpdateParameters()
            {
                UpdateType = UpdateType,
                ProductFind = ProductFind
            };
        }
        /// <summary>
        /// Reads parameters without a null check, so a null argument throws.
        /// </summary>
        public PriceUpdateParametersJsonModel(rCom.PriceUpdateParameters parameters)
        {
            UpdateType = parameters.UpdateType;
            ProductFind = parameters.ProductFind;
        }
        #endregion
    }
}
