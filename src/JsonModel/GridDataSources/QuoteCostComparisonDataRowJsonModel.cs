/*
 * Copies one quote cost comparison report row into a JSON-serializable object, field for field,
 * with no renaming or calculation. Only the constructor taking a row is public; the private
 * parameterless one sets defaults, is chained first by the row constructor and is the one
 * Newtonsoft uses when reading JSON.
 */
using Zenlavo.Model.GridDataSources;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.GridDataSources
{
    [JsonObject]
    public class QuoteCostComparisonDataRowJsonModel
    {
        [JsonConstructor]
        private QuoteCostComparisonDataRowJsonModel()
        {
            // Strings start as empty strings rather than null, so a model built from a null row
            // serializes "" for every text field and 0 for every number.
            Store = 0;
            SalesPerson = "";
            QuoteNumber = "";
            Customer = "";
            ProductCode = "";
            LineNumber = 0;
            Style = "";
            Color = "";
            ItemNumber = "";
            Quantity = 0;
            QuoteCost = 0;
            ProductCost = 0;
            PercentIncrease = 0;
            AmountChange = 0;
            StoreCaptionLong = "";
            StoreCaptionShort = "";
        }

        public QuoteCostComparisonDataRowJsonModel(QuoteCostComparisonReportDataRow j)
            : this()
        {
            // A null row is accepted and simply leaves those defaults in place.
            if (j != null)
            {
                Store = j.Store;
                SalesPerson = j.SalesPerson;
                QuoteNumber = j.QuoteNumber;
                Customer = j.Customer;
                ProductCode = j.ProductCode;
                LineNumber = j.LineNumber;
                Style = j.Style;
                Color = j.Color;
                ItemNumber = j.ItemNumber;
                Quantity = j.Quantity;
                // QuoteCost, ProductCost, PercentIncrease and AmountChange arrive already computed
                // on the source row; this class neither derives them, checks them against each
                // other nor rounds them.
                QuoteCost = j.QuoteCost;
                ProductCost = j.ProductCost;
                PercentIncrease = j.PercentIncrease;
                AmountChange = j.AmountChange;
                StoreCaptionLong = j.StoreCaptionLong;
                StoreCaptionShort = j.StoreCaptionShort;
            }
        }

        [JsonProperty]
        public int Store { get; set; }

        [JsonProperty]
        public string SalesPerson { get; set; }

        [JsonProperty]
        public string QuoteNumber { get; set; }

        [JsonProperty]
        public string Customer { get; set; }

        [JsonProperty]
        public string ProductCode { get; set; }

        [JsonProperty]
        public int LineNumber { get; set; }

        [JsonProperty]
        public string Style { get; set; }

        [JsonProperty]
        public string Color { get; set; }

        [JsonProperty]
        public string ItemNumber { get; set; }

        /// <summary>
        /// Quantity is a double, so fractional quantities pass through unchanged.
        /// </summary>
        [JsonProperty]
        public double Quantity { get; set; }

        [JsonProperty]
        public double QuoteCost { get; set; }

        [JsonProperty]
        public double ProductCost { get; set; }

        [JsonProperty]
        public double PercentIncrease { get; set; }

        [JsonProperty]
        public double AmountChange { get; set; }

        [JsonProperty]
        public string StoreCaptionLong { get; set; }

        [JsonProperty]
        public string StoreCaptionShort { get; set; }
    }
}
