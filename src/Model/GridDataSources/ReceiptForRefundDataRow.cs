/*
 * Finds card receipts that a refund can be issued against, joining each receipt to its invoice
 * header for the customer name. List builds a filter from the invoice number and the token's last
 * four digits. It narrows this to the store, non-void receipts with a return reference, and card
 * amounts at least as large as the refund. It then reads each result through the private reader
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

namespace Zenlavo.Model.GridDataSources
{
    public class ReceiptForRefundDataRow
    {
        /// <summary>
        /// The inner join keeps only receipts whose invoice has a header with Inv_Type blank, L or
        /// W.
        /// </summary>
        private static string BASE_QUERY = "Select [Receipt].[Inv_Num],[Receipt].[Pay_Date],[Receipt].[Card_Amt],[Receipt].[Token],[Receipt].[RetRef],[Receipt].[BillingZip],[Receipt].[Expiry],[Header].[Cust_Name] " +
            "From dbo.[Receipt] with (NOLOCK) " +
            "Join dbo.[Header] with (NOLOCK) On [Header].[Inv_Num] = [Receipt].[Inv_Num] AND [Header].[Inv_Type] in ('','L','W')";
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ReceiptForRefundDataRow).FullName);
        public string Inv_Num { get; set; }
        public Types.Date Pay_Date { get; set; }
        public double Amount { get; set; }
        public string TokenStr { get; set; }
        public string RetRef { get; set; }
        public string BillingZip { get; set; }
        public string Expiry { get; set; }
        public string Cust_Name { get; set; }

        /// <summary>
        /// Indices follow the select list in BASE_QUERY; a NULL in any of these columns makes the
        /// typed getter throw.
        /// </summary>
        private ReceiptForRefundDataRow(SqlDataReader rs)
        {
            Inv_Num = rs.GetString(0);
            Pay_Date = Types.Date.DateFromString(rs.GetString(1));
            Amount = rs.GetDouble(2);
            TokenStr = rs.GetString(3);
            RetRef = rs.GetString(4);
            BillingZip = rs.GetString(5);
            Expiry = rs.GetString(6);
            Cust_Name = rs.GetString(7);
        }

        public static List<ReceiptForRefundDataRow> List(string inv_Num, int custSeqNum, string lastFour, int store, double amt)
        {
            List<ReceiptForRefundDataRow> rows = new List<ReceiptForRefundDataRow>();
            Find.FilterBuilder filterBuilder = new Find.FilterBuilder();
            StringBuilder newBaseQuery = new StringBuilder(BASE_QUERY);
            /* Setup SQLCommand */
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // Conditions are added only when an invoice number or last four digits is
                    // given; with both blank the filter stays empty.
                    if(!(string.IsNullOrWhiteSpace(inv_Num) && string.IsNullOrWhiteSpace(lastFour)))
                    {
                        if (!string.IsNullOrWhiteSpace(inv_Num))
                        {
                            filterBuilder.Add("[Receipt].[Inv_Num] = @P1");
                            filterBuilder.AddParameter("@P1", inv_Num);
                        }
                        if (!string.IsNullOrWhiteSpace(lastFour))
                        {
                            filterBuilder.Add("[Receipt].[Token] like @P2");
                            filterBuilder.AddParameterEndsWith("@P2", lastFour);
                        }
                        else
                        {
                            // Without last four digits, receipts with no token are still left out.
                            filterBuilder.Add("[Receipt].[Token] != ''");
                        }
                        filterBuilder.Add("[Receipt].[Ref_No] != 'VOID'");
                        filterBuilder.Add("[Receipt].[RetRef] != ''");
                        filterBuilder.Add("[Header].[Store] = @P4");
                        // Store and amount go in as strings through AddParameterLiteral, unlike
                        // the invoice and token values.
                        filterBuilder.AddParameterLiteral("@P4", store.ToString());
                        filterBuilder.Add("[Receipt].[Card_Amt] >= @P5");
                        // Math.Abs lets a negative refund still match: an amount of -25.5 searches
                        // for card amounts of 25.5 or more.
                        filterBuilder.AddParameterLiteral("@P5", Math.Abs(amt).ToString());
                    }

                    // Any failure, including an empty filter, is logged and returns the rows
                    // read so far.
                    cmd.CommandText = newBaseQuery.ToString() + " Where " + filterBuilder.GetFilter();

                    // Each record read becomes one row, in the order the database returns them.
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            rows.Add(new ReceiptForRefundDataRow(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Receipt search for refund failed");
            }
            /* Return the rows */
            return rows;
        }
    }
}
