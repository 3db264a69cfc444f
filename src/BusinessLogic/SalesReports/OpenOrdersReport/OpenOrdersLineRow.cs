/*
 * Holds one product line of the open-orders report, linked to its header by InvoiceNumber. Each
 * instance is built either empty or from the current SqlDataReader row. From the row, the status
 * text is mapped to an OrderLineStatus, and the quantity and units pass through the unit
 * conversion helper, keyed by product code, before they are stored for JSON output.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.SalesReports.OpenOrdersReport
{
    public class OpenOrdersLineRow
    {
        [JsonProperty]
        public int LineNumber { get; set; }

        [JsonProperty]
        public string ProductCode { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), OrderLineStatus.None)]
        public OrderLineStatus LineStatus { get; set; }

        [JsonProperty]
        public string SalesPerson { get; set; }

        [JsonProperty]
        public string Style { get; set; }

        [JsonProperty]
        public string Color { get; set; }

        [JsonProperty]
        public double Qty { get; set; }

        [JsonProperty]
        public string Units { get; set; }

        [JsonProperty]
        public string Supplier { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date EstDeliveryDate { get; set; }

        [JsonProperty]
        public string InvoiceNumber { get; set; }

        public OpenOrdersLineRow()
        {
            LineNumber = 0;
            ProductCode = "";
            LineStatus = OrderLineStatus.None;
            SalesPerson = "";
            Style = "";
            Color = "";
            Qty = 0.0;
            Units = "";
            Supplier = "";
            EstDeliveryDate = null;
            InvoiceNumber = "";
        }

        /// <summary>
        /// Columns are read by ordinal 0 through 10, so the query must return them in this order
        /// and with these types.
        /// </summary>
        public OpenOrdersLineRow(SqlDataReader rs)
        {
            // The line number column is read as a 16-bit value and widened to int through
            // Utilities.ConvertType, with 0 passed as the second argument.
            LineNumber      = Utilities.ConvertType<Int32>(rs.GetInt16(00), 0);
            ProductCode     = rs.GetString(01);
            LineStatus      = OrderLineStatusMethods.StringToOrderLineStatus(rs.GetString(02));
            SalesPerson     = rs.GetString(03);
            Style           = rs.GetString(04);
            Color           = rs.GetString(05);
            // ProductCode must already be set here, because both conversion calls take it to
            // adjust the displayed quantity and unit.
            Qty             = UnitQuantityConversionHelper.AdjustQuantityFromDisplay(ProductCode, rs.GetDouble(06));
            Units           = UnitQuantityConversionHelper.AdjustUnitsFromDisplay(ProductCode, rs.GetString(07));
            Supplier        = rs.GetString(08);
            EstDeliveryDate = Date.DateFromString(rs.GetString(09));
            InvoiceNumber   = rs.GetString(10);
        }
    }
}
