/*
 * Converts product price points into a form for JSON output, in one direction only; each price is
 * scaled for display by the unit-quantity helper, and toJson maps a whole list in its original
 * order.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.Products;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;

namespace Zenlavo.JsonModel.BusinessLogic.Products
{
    public class PricePointsJsonModel
    {
        [JsonProperty]
        [JsonConverter( typeof( ZenlavoEnumConverter ), PriceType.None )]
        public PriceType PriceType { get; set; }

        [JsonProperty]
        public double Price { get; set; }

        [JsonProperty]
        public string PricePrompt { get; set; }

        public PricePointsJsonModel()
        {
            Price = 0;
            PricePrompt = "";
            PriceType = PriceType.None;
        }

        public PricePointsJsonModel( PricePoints pricePoints )
        {
            // The stored price goes through AdjustPriceToDisplay with the product code, so the
            // serialized value can differ from PricePoints.Price.
            Price = UnitQuantityConversionHelper.AdjustPriceToDisplay( pricePoints.ProductCode, pricePoints.Price );
            PricePrompt = pricePoints.PricePrompt;
            PriceType = pricePoints.PriceType;
        }

        /// <summary>
        /// An empty input list yields an empty result list.
        /// </summary>
        public static List<PricePointsJsonModel> toJson( List<PricePoints> pricePointsList )
        {
            List<PricePointsJsonModel> jsonList = new List<PricePointsJsonModel>();

            foreach ( PricePoints pricePoints in pricePointsList )
            {
                jsonList.Add( new PricePointsJsonModel( pricePoints ) );
            }

            return jsonList;
        }
    }
}
