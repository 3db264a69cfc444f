/*
 * Holds one quote report row for JSON output, filled either with blank values or from a data
 * reader positioned on a result row. The reader constructor reads eleven columns by position, so
 * the query's select list must keep that order and those types. It also turns the store number
 * into display text.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.SalesReports.QuoteReport
{
    public class QuoteReportHeaderRow
    {
        [JsonProperty]
        public string InvoiceNumber { get; set; }

        [JsonProperty]
        public string CustomerName { get; set; }

        [JsonProperty]
        public int ConvertedDays { get; set; }

        [JsonProperty]
        public string AdSource { get; set; }

        [JsonProperty]
        public string ContractType { get; set; }

        [JsonProperty]
        public string OrderType { get; set; }

        [JsonProperty]
        public string ServiceType { get; set; }

        [JsonProperty]
        public string Store { get; set; }

        [JsonProperty]
        public string Salesperson1 { get; set; }

        [JsonProperty]
        public string Salesperson2 { get; set; }

        [JsonProperty]
        public string OriginalQuoteNumber { get; set; }

        public QuoteReportHeaderRow()
        {
            InvoiceNumber = "";
            CustomerName = "";
            // -1 marks a missing converted-day count; the reader constructor maps any negative
            // count to the same value.
            ConvertedDays = -1;
            AdSource = "";
            ContractType = "";
            OrderType = "";
            ServiceType = "";
            Store = "";
            Salesperson1 = "";
            Salesperson2 = "";
            OriginalQuoteNumber = "";
        }

        /// <summary>
        /// Reads columns 0 to 10 with GetString and GetInt32, which throw on NULL, so the query
        /// must supply a non-null value for each of them.
        /// </summary>
        public QuoteReportHeaderRow(SqlDataReader rs)
        {
            InvoiceNumber = rs.GetString(0);
            CustomerName = rs.GetString(1);
            ConvertedDays = rs.GetInt32(2);
            if (ConvertedDays < 0)
            {
                ConvertedDays = -1;
            }

            AdSource = rs.GetString(3);
            ContractType = rs.GetString(4);
            OrderType = rs.GetString(5);
            ServiceType = rs.GetString(6);
            Store = Zenlavo.Model.Common.Store.GetStoreDisplay(rs.GetInt32(7));
            Salesperson1 = rs.GetString(8);
            Salesperson2 = rs.GetString(9);
            OriginalQuoteNumber = rs.GetString(10);
        }
    }
}
