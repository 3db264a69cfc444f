/*
 * Copies the three fields of a product-set grid row into a JSON-serializable object; a null source
 * row yields SetSeqNum 0, PriceListSeqnum 0 and an empty DisplayName.
 */
using Zenlavo.Model.GridDataSources;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.GridDataSources
{
    [JsonObject]
    public class ProductSetsDataRowJsonModel
    {
        /// <summary>
        /// Private, so other code can only build one from a row, while Newtonsoft can still call it
        /// because of the JsonConstructor attribute.
        /// </summary>
        [JsonConstructor]
        private ProductSetsDataRowJsonModel()
        {
            SetSeqNum = 0;
            PriceListSeqnum = 0;
            DisplayName = "";
        }

        public ProductSetsDataRowJsonModel(ProductSetsDataRow dr)
            : this()
        {
            if (dr != null)
            {
                SetSeqNum = dr.SetSeqNum;
                PriceListSeqnum = dr.PriceListSeqnum;
                DisplayName = dr.DisplayName;
            }

        }

        [JsonProperty]
        public int SetSeqNum { get; set; }

        [JsonProperty]
        public int PriceListSeqnum { get; set; }

        [JsonProperty]
        public string DisplayName { get; set; }
    }
}
