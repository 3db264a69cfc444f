/*
 * Binds a price list and color sequence-number pair to JSON, and turns one model, or a list of
 * them, into ProductSequenceNumber values.
 */
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.Products;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Find
{
    [JsonObject]
    public class ProductRefreshJsonModel
    {
        [JsonConstructor]
        public ProductRefreshJsonModel()
        {
            PriceListSeqNum = 0;
            ColorSeqNum = 0;
        }

        [JsonProperty]
        public int PriceListSeqNum { get; set; }

        [JsonProperty]
        public int ColorSeqNum { get; set; }

        public ProductSequenceNumber GenerateModel()
        {
            return new ProductSequenceNumber(
                PriceListSeqNum,
                ColorSeqNum);
        }

        /// <summary>
        /// Converts in input order, one result per element, so an empty list gives an empty list; a
        /// null list throws as soon as the loop starts.
        /// </summary>
        public static List<ProductSequenceNumber> GenerateModel(List<ProductRefreshJsonModel> pRJMs)
        {
            List<ProductSequenceNumber> psnLst = new List<ProductSequenceNumber>();
            foreach(var pRJM in pRJMs)
            {
                psnLst.Add(pRJM.GenerateModel());
            }

            return psnLst;
        }
    }
}
