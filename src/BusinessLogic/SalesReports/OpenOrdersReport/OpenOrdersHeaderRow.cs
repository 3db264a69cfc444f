/*
 * Holds one header line of the open-orders report: an invoice with its customer, order total,
 * amount paid, remaining balance, percent paid, order date and store. It is filled either with
 * empty defaults or from the current row of a SqlDataReader. Every property is serialized to JSON,
 * and the date goes through the Zenlavo date converter.
 */
using System.Data.SqlClient;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;

namespace Zenlavo.BusinessLogic.SalesReports.OpenOrdersReport
{
    public class OpenOrdersHeaderRow
    {
        [JsonProperty]
        public string InvoiceNumber { get; set; }

        [JsonProperty]
        public string CustomerName { get; set; }

        [JsonProperty]
        public double OrderTotal { get; set; }

        [JsonProperty]
        public double PaymentAmount { get; set; }
        
        [JsonProperty]
        public double Balance { get; set; }

        [JsonProperty]
        public double PercentPaid { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date OrderDate { get; set; }

        [JsonProperty]
        public int Store { get; set; }

        public OpenOrdersHeaderRow()
        {
            InvoiceNumber = "";
            CustomerName  = "";
            OrderTotal    = 0.0;
            PaymentAmount = 0.0;
            Balance       = 0.0;
            PercentPaid   = 0.0;
            OrderDate     = null;
            Store         = 0;
        }

        /// <summary>
        /// Reads columns by ordinal 0 through 7, so the query's select list must keep this exact
        /// order and these types. The order date arrives as text and is parsed by
        /// Date.DateFromString.
        /// </summary>
        public OpenOrdersHeaderRow(SqlDataReader rs)
        {
            InvoiceNumber = rs.GetString(00);
            CustomerName  = rs.GetString(01);
            OrderTotal    = rs.GetDouble(02);
            PaymentAmount = rs.GetDouble(03);
            Balance       = rs.GetDouble(04);
            PercentPaid   = rs.GetDouble(05);
            OrderDate     = Date.DateFromString(rs.GetString(06));
            Store         = rs.GetInt32(07);
        }
    }
}
