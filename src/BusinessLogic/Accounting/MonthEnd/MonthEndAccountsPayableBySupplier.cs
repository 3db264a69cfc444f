/*
 * Reads accounts payable invoices that were still open at a month end and writes each one as a CSV
 * record. Get moves the given date to the last day of its month and fills the supplier placeholder
 * in BASE_QUERY. It then runs the query and builds one object per row through the reader
 * constructor, which depends on the SELECT's column order. WriteRecord emits a fixed set of
 * columns per object, with Status set to "Open" because the query keeps only invoices unpaid as of
 * the month end.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.Accounting.MonthEnd;
using Zenlavo.Database;
using Zenlavo.Logging;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using static Zenlavo.Utility.UnitQuantityConversionHelper;
using Zenlavo.JsonModel.Converters;
using Newtonsoft.Json.Converters;

namespace Zenlavo.BusinessLogic.Accounting.MonthEnd
{
    /// <summary>
    /// One invoice open at a month end, serializable to JSON and writable as a CSV row.
    /// </summary>
    public class MonthEndAccountsPayableBySupplier : ICSVWriter
    {
        [JsonProperty]
        public String Supplier { get; set; }

        [JsonProperty]
        public String InvoiceNumber { get; set; }

        [JsonProperty]
        public Date InvoiceDate { get; set; }

        [JsonProperty]
        public Date DatePaid { get; set; }

        [JsonProperty]
        public String CheckNumber { get; set; }

        [JsonProperty]
        public Double InvoiceTotal { get; set; }

        [JsonProperty]
        public Int32 ReportType { get; set; }

        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DueDate { get; set; }
        
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(MonthEndAccountsPayableBySupplier).FullName);

        /// <summary>
        /// Strings start empty and invoice and paid dates start null, so an object built without a
        /// reader still writes blank columns; DueDate is not set here and stays null.
        /// </summary>
        public MonthEndAccountsPayableBySupplier()
        {
            this.Supplier = "";
            this.InvoiceNumber = "";
            this.InvoiceDate = null;
            this.DatePaid = null;
            this.CheckNumber = "";
            this.InvoiceTotal = 0.0;
            // ReportType defaults to 2; the reader constructor chains here, so rows read from the
            // database get it too.
            this.ReportType = 2;                      
        }

        /// <summary>
        /// Reads by ordinal, so indexes 0 through 6 must stay in step with the column list in
        /// BASE_QUERY. Index 5 is the summed invoice total, and the three date columns arrive as
        /// strings that Date.DateFromString parses.
        /// </summary>
        public MonthEndAccountsPayableBySupplier(SqlDataReader rs) : this()
        {
            this.Supplier = rs.GetString(0);
            this.InvoiceNumber = rs.GetString(1);
            this.InvoiceDate = Date.DateFromString(rs.GetString(2));
            this.DatePaid = Date.DateFromString(rs.GetString(3));
            this.CheckNumber = rs.GetString(4);
            this.InvoiceTotal = rs.GetDouble(5);
            this.DueDate = Date.DateFromString(rs.GetString(6));
        }
               
        /// <summary>
        /// Keeps invoices dated on or before the month end that were either paid after it or have a
        /// blank paid date. ^Supplier is a placeholder that Get always replaces before the query
        /// runs, either with a supplier condition or with nothing. The total column adds the
        /// discountable and non-discountable amounts.
        /// </summary>
        private static string BASE_QUERY = @"Select [ActsPay].[Supplier] ,[ActsPay].[Inv_Num] ,[ActsPay].[Inv_Date] ,[ActsPay].[Date_Paid] ,[ActsPay].[Chk_Num] ,[ActsPay].[Discountable] + [ActsPay].[Non_Disc],[ActsPay].[Due_Date]" +
                "From [ActsPay]" +
                "Where [ActsPay].[Inv_Date] <= @MonthEndDate And ([ActsPay].[Date_Paid] > @MonthEndDate OR [ActsPay].[Date_Paid] = '')" +
                "^Supplier " +
                "Order By [ActsPay].[Supplier]";               

        public static List<MonthEndAccountsPayableBySupplier> Get(Date inMonthEndDate, String inSupplier = null)
        {
            List<MonthEndAccountsPayableBySupplier> ret = new List<MonthEndAccountsPayableBySupplier>();

            // Any date in the month becomes that month's last day, so a mid-month date still
            // covers every invoice dated in that month.
            Date monthEndDate = Date.LastDayOfMonth(inMonthEndDate);

            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = BASE_QUERY;

                    SqlHelper.AddWithValue(sqlCommand, "@MonthEndDate", monthEndDate);                 
                    // Only null means all suppliers. An empty string still adds the filter and
                    // matches only rows whose supplier is empty.
                    if (inSupplier != null)
                    {
                        sqlCommand.CommandText = sqlCommand.CommandText.Replace("^Supplier", " AND [ActsPay].[Supplier] = @Supplier ");
                        SqlHelper.AddWithValue(sqlCommand, "@Supplier", inSupplier);
                    }
                    else
                    {
                        // The placeholder is removed here so the token never reaches the server as
                        // SQL text.
                        sqlCommand.CommandText = sqlCommand.CommandText.Replace("^Supplier", "");                        
                    }


                    // Rows arrive ordered by supplier and are added to the list in that order.
                    using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                    {
                        while (sqlDataReader.Read())
                        {
                            ret.Add(new MonthEndAccountsPayableBySupplier(sqlDataReader));
                        }
                    } // End of using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                } // End of using (SqlCommand sqlCommand = DbLogon.SqlCommand)
            }
            catch (Exception e)
            {
                // Errors are logged and passed on to the caller, so no partial list is returned as
                // if it were complete.
                LOG.Error(e);
                throw;
            }

            return ret;
        }
        public void WriteRecord(CSVOutputClass CSVOutput, ICSVWriter inWriter)
        {
            // Store, Act Desc and Sub Code are written as empty values so each record still
            // carries these columns.
            CSVOutput.AddColumn("ReportType", this.ReportType);
            CSVOutput.AddColumn("Store", "");
            CSVOutput.AddColumn("Act Desc", "");
            CSVOutput.AddColumn("Sub Code", "");
            CSVOutput.AddColumn("Supplier", this.Supplier);
            CSVOutput.AddColumn("Inv Number", this.InvoiceNumber);
            CSVOutput.AddDateColumn("Inv Date", this.InvoiceDate);
            CSVOutput.AddDateColumn("Date Paid", this.DatePaid);
            CSVOutput.AddColumn("Check Num", this.CheckNumber);
            CSVOutput.AddColumn("Gross Amount", this.InvoiceTotal);
            CSVOutput.AddDateColumn("Due Date", this.DueDate);
            // "Open" holds for every row Get returns, because the query drops invoices paid on or
            // before the month end.
            CSVOutput.AddColumn("Status", "Open");            
            CSVOutput.WriteRec();
        }
    }  
}
