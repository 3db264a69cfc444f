/*
 * Holds one GST code's sales, purchase and tax totals, either zeroed by default or filled from the
 * current row of a data reader.
 */
using System.Data.SqlClient;

namespace Zenlavo.Model.GridDataSources
{
    public class GSTSummaryInfo
    {
        public string GSTCode { get; set; }
        public double TotalSales { get; set; }
        public double PurchaseAmount { get; set; }
        public double TaxCollected { get; set; }
        public double TaxPaid { get; set; }

        public GSTSummaryInfo()
        {
            GSTCode = "";
            TotalSales = 0;
            PurchaseAmount = 0;
            TaxCollected = 0;
            TaxPaid = 0;
        }

        /// <summary>
        /// Expects a string in column 0 and doubles in columns 1 to 4. A NULL or non-float value
        /// throws here.
        /// </summary>
        public GSTSummaryInfo(SqlDataReader rs)
        {
            GSTCode = rs.GetString(0);
            TotalSales = rs.GetDouble(1);
            PurchaseAmount = rs.GetDouble(2);
            TaxCollected = rs.GetDouble(3);
            TaxPaid = rs.GetDouble(4);
        }
    }
}
