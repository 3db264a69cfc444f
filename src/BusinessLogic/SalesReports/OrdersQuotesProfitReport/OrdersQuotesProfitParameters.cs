/*
 * Carries the filter settings for the orders/quotes profit report as a JSON object: report type,
 * date range, store, salesperson and customer type lists, a gross profit range and an
 * undelivered-only switch. The constructor marked for JSON deserialization sets the defaults
 * first, so any field missing from the input keeps its default.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using Zenlavo.BusinessLogic.SalesReports.Common;

namespace Zenlavo.BusinessLogic.SalesReports.OrdersQuotesProfitReport
{
    [JsonObject]
    public class OrdersQuotesProfitParameters
    {
        /// <summary>
        /// Lists start empty rather than null, both dates start null and both gross profit bounds
        /// start at 0.
        /// </summary>
        [JsonConstructor]
        public OrdersQuotesProfitParameters() 
        {
            ReportType = ReportType.Order;
            BeginDate = null;
            EndDate = null;
            Stores = new System.Collections.Generic.List<int>();
            Salespersons = new System.Collections.Generic.List<string>();
            CustomerTypes = new System.Collections.Generic.List<string>();
            GrossProfitFrom = 0.0;
            GrossProfitTo = 0.0;
            UndeliveredOnly = false;
        }
        /// <summary>
        /// The enum converter is given ReportType.Order as its extra argument, matching the default
        /// set in the constructor.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), ReportType.Order)]
        public ReportType ReportType { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date BeginDate { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date EndDate { get; set; }
        [JsonProperty]
        public System.Collections.Generic.List<int> Stores { get; set; }
        [JsonProperty]
        public System.Collections.Generic.List<string> Salespersons { get; set; }
        [JsonProperty]
        public System.Collections.Generic.List<string> CustomerTypes { get; set; }
        [JsonProperty]
        public double GrossProfitFrom { get; set; }
        [JsonProperty]
        public double GrossProfitTo { get; set; }
        [JsonProperty]
        public bool UndeliveredOnly { get; set; }
    }
}
