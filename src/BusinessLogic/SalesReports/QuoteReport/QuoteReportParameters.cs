/*
 * Holds the quote report's filters as received in JSON. The SalesReportsParameters constructor
 * that takes this type copies them into the shared filter set, and BuildSql turns that set into
 * SQL. The lists start empty so that BuildSql can read their Count.
 */
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.SalesReports.Common;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using System.Collections.Generic;

namespace Zenlavo.BusinessLogic.SalesReports.QuoteReport
{
    public class QuoteReportParameters
    {
        public QuoteReportParameters()
        {
            QuoteDateFrom = null;
            QuoteDateTo = null;
            ExportDateFrom = null;
            ExportDateTo = null;

            Stores = new List<int>();
            Salespersons = new List<string>();
            CustomerTypes = new List<string>();
            AdSources = new List<int>();
            ContractTypes = new List<int>();
            OrderTypes = new List<int>();
            ServiceTypes = new List<int>();

            ConvertedDaysFrom = 0;
            // With From 0 and To 99999, BuildSql adds only the upper converted-days bound, because
            // 99999 is positive and greater than From while From is not positive.
            ConvertedDaysTo = 99999;

            // Both is neither Open nor Exported, so BuildSql adds no Del_Date condition for quote
            // status and lists open and exported quotes together.
            QuoteStatus = QuoteStatus.Both;
        }

        [JsonConverter(typeof(ZenlavoDateConverter))]
        [JsonProperty]
        public Date QuoteDateFrom { get; set; }

        [JsonConverter(typeof(ZenlavoDateConverter))]
        [JsonProperty]
        public Date QuoteDateTo { get; set; }

        [JsonConverter(typeof(ZenlavoDateConverter))]
        [JsonProperty]
        public Date ExportDateFrom { get; set; }

        [JsonConverter(typeof(ZenlavoDateConverter))]
        [JsonProperty]
        public Date ExportDateTo { get; set; }

        [JsonProperty]
        public List<int> Stores { get; set; }

        [JsonProperty]
        public List<string> Salespersons { get; set; }

        [JsonProperty]
        public List<string> CustomerTypes { get; set; }

        [JsonProperty]
        public List<int> AdSources { get; set; }

        [JsonProperty]
        public List<int> ContractTypes { get; set; }

        [JsonProperty]
        public List<int> OrderTypes { get; set; }

        [JsonProperty]
        public List<int> ServiceTypes { get; set; }

        [JsonProperty]
        public int ConvertedDaysFrom { get; set; }

        [JsonProperty]
        public int ConvertedDaysTo { get; set; }

        [JsonConverter(typeof(ZenlavoEnumConverter), QuoteStatus.Open)]
        [JsonProperty]
        public QuoteStatus QuoteStatus { get; set; }
    }
}
