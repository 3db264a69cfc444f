/*
 * Wraps the recalculated prices, keyed by PriceType, for return to clients and for conversion back
 * into a PriceCalculationResponse.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Flags;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Composite
{
    public class PriceCalculationResponseJsonModel
    {
        #region Constructors
        [JsonConstructor]
        public PriceCalculationResponseJsonModel()
        {
            UpdatedPrices = new Dictionary<PriceType, double>();
        }

        /// <summary>
        /// Unlike the default constructor, this one does not start with an empty dictionary, so a
        /// null UpdatedPrices stays null. A null response argument throws.
        /// </summary>
        public PriceCalculationResponseJsonModel (
            Model.Composite.PriceCalculationResponse priceCalculationResponse)
        {
            UpdatedPrices = priceCalculationResponse.UpdatedPrices;
        }
        #endregion

        #region members

        [JsonProperty]
        public Dictionary<PriceType, double> UpdatedPrices { get; set; }
        #endregion
        #region methods

        public Model.Composite.PriceCalculationResponse GenerateModel()
        {
            return new Model.Composite.PriceCalculationResponse()
            {
                UpdatedPrices = UpdatedPrices
            };
        }

        #endregion
    }
}
