/*
 * Builds a month-end accounts receivable aging list from SQL Server and writes rows out as CSV.
 * List turns up to four bucket start days into day ranges and splices one CASE column per bucket
 * into the query template. It then adds invoice-type, store and month-date filters, and the
 * ordering, before reading each result row into an instance. The reader constructor reads columns
 * by position, so the SELECT order and the reader indexes must stay in step. Store captions come
 * from one store dictionary fetched per List call and shared by every row. WriteRecord emits one
 * CSV record per row.
 */
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;


namespace Zenlavo.Model.GridDataSources
{

    public class MonthEndAccountsReceivableDataRow : ICSVWriter
    {
        static private string BASE_QUERY =
            "Select [Header].[Store], [Header].[Inv_Num], [Header].[Inv_Date], [Header].[AgeFrom], [Header].[Cust_Name], " +
            " {0} {1} {2} {3} " +
            "Round(Coalesce([Header].[Grand_Inv_Total],0) - Coalesce([Payments].[TotalPaid],0),2) Balance, " +
            "[Header].[InvPrtDate], [Header].[Grand_Inv_Total], Round(Coalesce([Payments].[TotalPaid],0),2) Payment, Coalesce([CustMain].[Cust_Name],'') Main, " +
            "[JobType].[JobTypeFullName], [Header].[OrderType], Round(Coalesce([Payments].[DiscountAmount],0),2) " +
            "FROM [dbo].[Header] " +
            "Left Outer Join (Select [Receipt].[Inv_Num], Sum([Receipt].[Tot_Amt]+[Receipt].[Disc_Amt]-[Receipt].[FN_Charge]) TotalPaid, " +
            "Sum([Receipt].[Disc_Amt]) DiscountAmount FROM [dbo].[Receipt] Where [Receipt].[Pay_Date] <= @MEDate Group By [Receipt].[Inv_Num]) [Payments] on [Header].[Inv_Num] = [Payments].[Inv_Num] " +
            "Join [JobType] on [JobType].[JobType] = [Header].[Job_Type] " +
            "Left Outer Join [Customer] on [Header].[CustSeqNum] = [Customer].[SeqNum] " +
            "Left Outer Join [Customer] CustMain on [Customer].[ReferringMember] = [CustMain].[SeqNum] " +
            "Where [Header].[AgeFrom] != '' AND [Header].[AgeFrom]  <= @MEDate AND [Header].[Voided] = 0 AND Round(Coalesce([Header].[Grand_Inv_Total],0) - Coalesce([Payments].[TotalPaid],0),2) != 0 AND not ([Header].[Balance] = 0 AND [Header].[Date_Paid] < @FirstDayofMonth) ";

        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(MonthEndAccountsReceivableDataRow).FullName);

        /// <summary>
        /// Set to "D" by the reader constructor and left "" by the default constructor.
        /// </summary>
        public string ReportType { get; set; }
        public Int32 Store { get; set; }
        public string OrderNumber { get; set; }
        public Date OrderDate { get; set; }
        /// <summary>
        /// The date the aging is measured from; the CSV writes it under the "Del Date" header.
        /// </summary>
        public Date AgeFrom { get; set; }
        public string CustomerName { get; set; }
        /// <summary>
        /// Holds the row's balance when its age in days falls in bucket 1, otherwise 0. An unused
        /// bucket is always 0. AgingP2 to AgingP4 work the same way for their buckets.
        /// </summary>
        public Double AgingP1 { get; set; }
        public Double AgingP2 { get; set; }
        public Double AgingP3 { get; set; }
        public Double AgingP4 { get; set; }
        public Double Balance { get; set; }
        /// <summary>
        /// Filled from InvPrtDate, not from Inv_Date, which goes to OrderDate.
        /// </summary>
        public Date InvoiceDate { get; set; }
        public Double OrderTotal { get; set; }
        public Double Payment { get; set; }
        public Double Discount { get; set; }
        /// <summary>
        /// The name of the customer's referring member; the query coalesces it to "" when there is
        /// none.
        /// </summary>
        public string MainCustomer { get; set; }
        /// <summary>
        /// Filled from JobTypeFullName.
        /// </summary>
        public string CustomerType { get; set; }
        public Int32 OrderType { get; set; }

        public string StoreCaptionLong {  get; set; }
        public string StoreCaptionShort { get; set; }

        /// <summary>
        /// Gives empty strings, zero amounts and null dates, matching the JSON model's defaults.
        /// </summary>
        public MonthEndAccountsReceivableDataRow()
        {
            this.ReportType = "";
            this.Store = 0;
            this.OrderNumber = "";
            this.OrderDate = null;
            this.AgeFrom = null;
            this.CustomerName = "";
            this.AgingP1 = 0;
            this.AgingP2 = 0;
            this.AgingP3 = 0;
            this.AgingP4 = 0;
            this.Balance = 0;
            this.InvoiceDate = null;
            this.OrderTotal = 0;
            this.Payment = 0;
            this.Discount = 0;
            this.MainCustomer = "";
            this.CustomerType = "";
            this.OrderType = 0;
            this.StoreCaptionLong = "";
            this.StoreCaptionShort = ""
                ;
        }

        /// <summary>
        /// Indexes follow the BASE_QUERY SELECT list: 5 to 8 are the bucket columns, 13 is Main, 14
        /// is JobTypeFullName, 15 is OrderType and 16 is the discount sum. Bucket columns go
        /// through ConvertType with a 0d fallback instead of GetDouble. The three dates are parsed
        /// from string columns by Date.DateFromString.
        /// </summary>
        public MonthEndAccountsReceivableDataRow(SqlDataReader rs, Dictionary<int, StoreDisplay> instoresDCT, bool inCombineStores)
        {
            this.ReportType = "D";
            this.Store = rs.GetInt32(0);
            this.OrderNumber = rs.GetString(1);
            this.OrderDate = Date.DateFromString(rs.GetString(2));
            this.AgeFrom = Date.DateFromString(rs.GetString(3));
            this.CustomerName = rs.GetString(4);
            this.AgingP1 = Utility.Utilities.ConvertType(rs.GetValue(5), 0d);
            this.AgingP2 = Utility.Utilities.ConvertType(rs.GetValue(6), 0d);
            this.AgingP3 = Utility.Utilities.ConvertType(rs.GetValue(7), 0d);
            this.AgingP4 = Utility.Utilities.ConvertType(rs.GetValue(8), 0d);
            this.Balance = rs.GetDouble(9);
            this.InvoiceDate = Date.DateFromString(rs.GetString(10));
            this.OrderTotal = rs.GetDouble(11);
            this.Payment = rs.GetDouble(12);
            this.MainCustomer = rs.GetString(13);
            this.CustomerType = rs.GetString(14);
            this.OrderType = rs.GetInt32(15);
            this.Discount = rs.GetDouble(16);

            // Captions depend on inCombineStores, so the same store number can display differently
            // per call.
            StoreDisplay sVal = StoreResolver.ResolveDisplayStore(this.Store, instoresDCT, inCombineStores);
            this.StoreCaptionLong = sVal.StoreCaptionLong;
            this.StoreCaptionShort = sVal.StoreCaptionShort;
        }

        /// <summary>
        /// Bucket starts are day counts. Missing or non-increasing starts end the chain of buckets
        /// at that point. inClaimsOnly picks the invoice types, and combineStores is passed to
        /// every row's caption lookup.
        /// </summary>
        static public List<MonthEndAccountsReceivableDataRow> List(Date inMonthEndDate, List<int> inStores,
            int? P1Start, int? P2Start, int? P3Start, int? P4Start, bool inClaimsOnly, bool combineStores)
        {
            // One SQL select fragment per bucket, formatted into BASE_QUERY's four placeholders.
            List<String> P = new List<String>() { null, null, null, null };

            // Create the ranges for each of the variables
            List<Find.ValueRange<int?>> ranges = new List<Find.ValueRange<int?>>();

            Find.ValueRange<int?> P1 = new Find.ValueRange<int?>();
            Find.ValueRange<int?> P2 = new Find.ValueRange<int?>();
            Find.ValueRange<int?> P3 = new Find.ValueRange<int?>();
            Find.ValueRange<int?> P4 = new Find.ValueRange<int?>();

            // Each bucket is set only if every earlier bucket is set and its start is strictly
            // greater than the one before. It then ends at the next start minus 1, and the last
            // bucket set runs to 999. Example: starts 0, 31, 61, 91 give 0-30, 31-60, 61-90,
            // 91-999. With starts 0, 31, 20, the chain stops at bucket 3, and bucket 2 runs
            // 31-999.
            if (P1Start != null)
            {
                P1.From = P1Start;
                P1.To = 999;
                if (P2Start != null && P2Start > P1Start)
                {
                    P1.To = P2Start - 1;
                    P2.From = P2Start;
                    P2.To = 999;
                    if (P3Start != null && P3Start > P2Start)
                    {
                        P2.To = P3Start - 1;
                        P3.From = P3Start;
                        P3.To = 999;
                        if (P4Start != null && P4Start > P3Start)
                        {
                            P3.To = P4Start - 1;
                            P4.From = P4Start;
                            P4.To = 999;
                        }
                    }
                }
            }

            // P1 to P4 are always constructed, so only an unset To marks an unused bucket. Adding
            // null keeps ranges at four entries, where the index is the bucket number minus 1.
            if (P1 != null && P1.To != null)
            {
                ranges.Add(P1);
            }
            else
            {
                ranges.Add(null);
            }

            if (P2 != null && P2.To != null)
            {
                ranges.Add(P2);
            }
            else
            {
                ranges.Add(null);
            }
            if (P3 != null && P3.To != null)
            {
                ranges.Add(P3);
            }
            else
            {
                ranges.Add(null);
            }

            if (P4 != null && P4.To != null)
            {
                ranges.Add(P4);
            }
            else
            {
                ranges.Add(null);
            }

            List<MonthEndAccountsReceivableDataRow> outAgings = new List<MonthEndAccountsReceivableDataRow>();
            try
            {
                using (SqlCommand mySqlCommand = DbLogon.SqlCommand)
                {
                    // Create the probe columns for each range or null
                    for (int i = 0; i < 4; i++)
                    {
                        // The default zero column keeps the SELECT width fixed, so reader indexes
                        // 5 to 8 stay valid when a bucket is unused.
                        P[i] = String.Format("0.0 as [P{0}], ", i+1);

                        if (ranges[i] != null)
                        {
                            // Bucket 1 tests only its upper bound, so ages below P1Start still
                            // land in P1. With P1Start 10 and P2Start 31, an invoice 5 days old
                            // counts in P1.
                            if (i == 0 && ranges[i] != null)
                            {
                                P[i] = "Case When dbo.D1(@MEDate) - dbo.D1([Header].[AgeFrom]) <= " + ranges[i].To +
                                  " Then Round(Coalesce([Header].[Grand_Inv_Total],0) - Coalesce([Payments].[TotalPaid],0),2) else 0 End " + "[P1], ";
                            }
                            else if (i == ranges.Count - 1 && ranges[i] != null)
                            {
                                // Bucket 4 tests only its lower bound, so every age from P4Start
                                // up counts in P4.
                                P[i] = "Case When dbo.D1(@MEDate) - dbo.D1([Header].[AgeFrom]) >= " + ranges[i].From +
                                  " Then Round(Coalesce([Header].[Grand_Inv_Total],0) - Coalesce([Payments].[TotalPaid],0),2) else 0 End " +
                                  " [P{0}], ";
                                // Format puts the bucket number into [P{0}]; the range numbers are
                                // concatenated in beforehand and contain no braces. The bucket 1
                                // branch writes [P1] literally and needs no Format.
                                P[i] = String.Format(P[i], (i + 1));
                            }
                            else if (i <= ranges.Count - 1)
                            {
                                // Buckets 2 and 3 use BETWEEN, which includes both ends, matching
                                // the To = next start minus 1 split.
                                P[i] = "Case When dbo.D1(@MEDate) - dbo.D1([Header].[AgeFrom]) between " + ranges[i].From + " AND " + ranges[i].To +
                                  " Then Round(Coalesce([Header].[Grand_Inv_Total],0) - Coalesce([Payments].[TotalPaid],0),2) else 0 End " +
                                  " [P{0}], ";

                                P[i] = String.Format(P[i], (i + 1));
                            }

                        }
                    }

                    mySqlCommand.CommandText = String.Format(BASE_QUERY, P[0], P[1], P[2], P[3]);
                    // Claims-only restricts Inv_Type to 'L'; otherwise it allows '' and 'O'.
                    mySqlCommand.CommandText += " AND [Header].[Inv_Type] IN " + (inClaimsOnly ? " ('L') " : " ('', 'O') "
                    );
                    SqlHelper.AddSqlInClause(mySqlCommand, "Store", "[Header].[Store]", inStores, true);
                    // Any date in a month gives that month's last day here and its first day
                    // below. The first day drives the query's exclusion of invoices fully paid
                    // before the month began.
                    SqlHelper.AddWithValue(mySqlCommand, "@MEDate", Date.LastDayOfMonth(inMonthEndDate));
                    SqlHelper.AddWithValue(mySqlCommand, "@FirstDayofMonth", Date.FirstDayOfMonth(inMonthEndDate));
                    string sql = mySqlCommand.CommandText;
                    // The ORDER BY is appended only after every filter has been added, because
                    // more WHERE text cannot follow it.
                    sql += " Order By [Header].[Cust_Name], [Header].[Inv_Num]";
                    mySqlCommand.CommandText = sql;

                    // Fetched once here and passed to every row rather than looked up per row.
                    Dictionary<int, StoreDisplay> storesDCT = StoreResolver.GetStoresDct();

                    using (SqlDataReader rs = mySqlCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            outAgings.Add(new MonthEndAccountsReceivableDataRow(rs, storesDCT, combineStores));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw;
            }

            // An empty list when no invoices match.
            return outAgings;
        }

        /// <summary>
        /// Writes the record to the CSV output class
        /// </summary>
        /// <param name="CSVOutput">CSV Output Class</param>
        public void WriteRecord(CSVOutputClass CSVOutput, ICSVWriter inWriter)
        {
            // Columns are written in this fixed order. OrderType and the store captions are not
            // part of the CSV record.
            CSVOutput.AddColumn("Report Type", this.ReportType);
            CSVOutput.AddColumn("Store", this.Store);
            CSVOutput.AddColumn("Invoice Num", this.OrderNumber);
            CSVOutput.AddDateColumn("Order Date", this.OrderDate);
            CSVOutput.AddDateColumn("Del Date", this.AgeFrom);
            CSVOutput.AddColumn("Customer Name", this.CustomerName);
            CSVOutput.AddColumn("P1", this.AgingP1);
            CSVOutput.AddColumn("P2", this.AgingP2);
            CSVOutput.AddColumn("P3", this.AgingP3);
            CSVOutput.AddColumn("P4", this.AgingP4);
            CSVOutput.AddColumn("Balance", this.Balance);
            CSVOutput.AddDateColumn("Invoice Date", this.InvoiceDate);
            CSVOutput.AddColumn("Invoice Total", this.OrderTotal);
            CSVOutput.AddColumn("Payment", this.Payment);
            CSVOutput.AddColumn("Disc_Amt", this.Discount);
            CSVOutput.AddColumn("Main", this.MainCustomer);
            CSVOutput.AddColumn("Customer Type", this.CustomerType);

            // Ends the record after all of its columns have been added.
            CSVOutput.WriteRec();

        }
    }
}
