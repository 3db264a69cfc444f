/*
 * Loads month-end customer deposit rows from the Header table, joined to Receipt payment and
 * discount sums, and writes each row as one CSV record. Query builds the SQL and binds @MEDate to
 * the last day of the requested month. It turns each reader row into an instance through the
 * private reader constructor, and store captions are resolved from a store dictionary that Query
 * loads once per call. Equality and hashing use OrderNumber alone, and WriteRecord maps the stored
 * values onto the deposit report's CSV columns.
 */
using Zenlavo.BusinessLogic.Accounting.Reports;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.Accounting.Reports
{
    /// <summary>
    /// Both constructors are private, so populated instances come only from Query.
    /// </summary>
    public class MonthEndCustomerDeposit : ICSVWriter
    {
        public string OrderNumber { get; private set; }
        public InvoiceType InvoiceType { get; private set; }
        public string CutomerName { get; private set; }
        public string CustomerType { get; private set; }
        public string MainCustomer { get; private set; }
        public int Store { get; private set; }
        public Date OrderDate { get; private set; }
        public Date InvoiceDate { get; private set; }
        public Date AgeFrom { get; private set; }
        public double BeginningBalance { get; private set; }
        public double EndingBalance { get; private set; }
        public double CustomerDeposit { get; private set; }
        public double Discount { get; private set; }
        public string StoreCaptionLong { get; set; }
        public string StoreCaptionShort { get; set; }

        /// <summary>
        /// Sets every property to an empty, zero or null default; the reader constructor chains
        /// here and then overwrites each one.
        /// </summary>
        private MonthEndCustomerDeposit()
        {
            OrderNumber = "";
            InvoiceType = InvoiceType.OriginalInvoice;
            CutomerName = "";
            CustomerType = "";
            MainCustomer = "";
            Store = 0;
            OrderDate = null;
            InvoiceDate = null;
            AgeFrom = null;
            BeginningBalance = 0.0;
            EndingBalance = 0.0;
            CustomerDeposit = 0.0;
            Discount = 0.0;
            StoreCaptionLong = "";
            StoreCaptionShort = "";
        }

        /// <summary>
        /// Columns are read by position, so the order must match the SELECT list in Query: 0 Store,
        /// 1 Inv_Num, 2 Inv_Date, 3 AgeFrom, 4 Cust_Name, 5 Grand_Inv_Total, 6 InvPrtDate, 7
        /// deposit sum, 8 discount sum, 9 main customer, 10 job type name, 11 Inv_Type, 12 Balance.
        /// Moving a column in the query shifts these indexes.
        /// </summary>
        private MonthEndCustomerDeposit(SqlDataReader rs, Dictionary<int, Model.Types.StoreDisplay> inStoreDCT, bool inCombineStores)
            :this()
        {
            OrderNumber = rs.GetString(1);
            InvoiceType = InvoiceTypeMethods.GetInvoiceType(rs.GetString(11));
            CutomerName = rs.GetString(4);
            // CustomerType holds the job type's full name from the JobType join.
            CustomerType = rs.GetString(10);
            // MainCustomer is the referring customer's name, or an empty string when there is
            // none, because the query coalesces it.
            MainCustomer = rs.GetString(9);
            Store = rs.GetInt32(0);
            OrderDate = Date.DateFromString(rs.GetString(2));
            // InvoiceDate comes from InvPrtDate, while OrderDate above takes Inv_Date.
            InvoiceDate = Date.DateFromString(rs.GetString(6));
            AgeFrom = Date.DateFromString(rs.GetString(3));
            // BeginningBalance is the invoice's grand total, and EndingBalance below is the
            // Header's Balance column.
            BeginningBalance = rs.GetDouble(5);
            CustomerDeposit = rs.GetDouble(7);
            Discount = rs.GetDouble(8);
            EndingBalance = rs.GetDouble(12);
            // Both captions are resolved from the row's Store, the shared dictionary and the
            // combine flag, while Store keeps the raw number.
            StoreCaptionLong = StoreResolver.ResolveDisplayStore(Store, inStoreDCT, inCombineStores).StoreCaptionLong;
            StoreCaptionShort = StoreResolver.ResolveDisplayStore(Store, inStoreDCT, inCombineStores).StoreCaptionShort;
        }

        public override string ToString()
        {
            return OrderNumber;
        }

        /// <summary>
        /// Rows are equal when their order numbers match, whatever their store or amounts, so hash
        /// sets and dictionaries keep one entry per order number.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && 
                   obj is MonthEndCustomerDeposit && 
                   ((MonthEndCustomerDeposit)obj).OrderNumber == OrderNumber;
        }

        public override int GetHashCode()
        {
            return OrderNumber.GetHashCode();
        }

        /// <summary>
        /// Returns orders not yet aged by the month end and not voided that have a nonzero deposit
        /// or discount paid on or before the month's last day. The list is sorted by customer name
        /// and then invoice number. Any exception is passed on to the caller, so a failure is not
        /// taken for a month with no rows.
        /// </summary>
        public static List<MonthEndCustomerDeposit> Query(Date monthEndDate, List<int> stores, bool claimsOnly, bool combineStores)
        {
            List<MonthEndCustomerDeposit> retVal = new List<MonthEndCustomerDeposit>();
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    // The two derived tables sum Tot_Amt and Disc_Amt separately over receipts
                    // paid on or before @MEDate. The left joins keep invoices without receipts,
                    // and Coalesce turns their sums into 0. The inner join on JobType drops
                    // headers with no matching job type. The filter keeps invoices whose AgeFrom
                    // is blank or later than the month end, that are not voided, and that have a
                    // nonzero rounded payment or discount. claimsOnly selects Inv_Type 'L';
                    // otherwise '' and 'O' are taken.
                    sqlCommand.CommandText = "SELECT [Header].[Store]," +
                           "[Header].[Inv_Num]," +
                           "[Header].[Inv_Date]," +
                           "[Header].[AgeFrom]," +
                           "[Header].[Cust_Name]," +
                           "[Header].[Grand_Inv_Total] Beg_Balance," +
                           "[Header].[InvPrtDate]," +
                           "Round(Coalesce([Payments].[TotalPaid], 0),2) CustDeposit," +
                           "Round(Coalesce([Discounts].[TotalPaid], 0),2) Discount," +
                           "Coalesce([CustMain].[Cust_Name],'') Main," +
                           "[JobType].[JobTypeFullName]," +
                           "[Header].[Inv_Type]," +
                           "[Header].[Balance] " +
                           "FROM [dbo].[Header] WITH(NOLOCK) " +
                           "LEFT OUTER JOIN (SELECT [Receipt].[Inv_Num], SUM([Receipt].[Tot_Amt]) TotalPaid FROM [Receipt] WHERE [Receipt].[Pay_Date]<=@MEDate Group By [Receipt].[Inv_Num]) [Payments] ON [Header].[Inv_Num]=[Payments].[Inv_Num] " +
                           "LEFT OUTER JOIN (Select[Receipt].[Inv_Num], Sum([Receipt].[Disc_Amt]) TotalPaid From [Receipt] WHERE [Receipt].[Pay_Date]<=@MEDate GROUP BY [Receipt].[Inv_Num]) [Discounts] ON [Header].[Inv_Num]=[Discounts].[Inv_Num] " +
                           "JOIN [JobType] ON [JobType].[JobType]=[Header].[Job_Type] " +
                           "LEFT OUTER JOIN [Customer] ON [Header].[CustSeqNum]=[Customer].[SeqNum] " +
                           "LEFT OUTER JOIN [Customer] CustMain ON [Customer].[ReferringMember] = [CustMain].[SeqNum] " +
                           "WHERE ([Header].[AgeFrom]='' OR [Header].[AgeFrom]>@MEDate) " +
                           "AND [Header].[Inv_Type] IN " + (claimsOnly ? $" ('L') " : $" ('', 'O') ") +
                           "AND [Header].[Voided]=0 " +
                           "AND (Round(Coalesce([Payments].[TotalPaid], 0), 2) != 0 OR ROUND(Coalesce([Discounts].[TotalPaid],0),2) != 0)";

                    // A null or empty list adds no store condition, so all stores are included.
                    // Otherwise the numbers are joined into the IN list, e.g. stores 3 and 7 give
                    // IN (3,7).
                    if (stores != null && stores.Count > 0)
                    {
                        sqlCommand.CommandText += $" AND [Header].[Store] IN ({string.Join(",", stores)}) ";
                    }
                    // ORDER BY is appended last so that it follows any store condition.
                    sqlCommand.CommandText += " ORDER BY [Header].[Cust_Name],[Header].[Inv_Num]";

                    // Any day of a month can be passed, e.g. a mid-March date binds @MEDate to the
                    // last day of March.
                    SqlHelper.AddWithValue(sqlCommand, "@MEDate", Date.LastDayOfMonth(monthEndDate));
                    SqlHelper.InlineAddCommaDelimitedList(sqlCommand, "@Stores", stores);
                    SqlHelper.DumpSqlCommand(sqlCommand);

                    using (SqlDataReader rs = sqlCommand.ExecuteReader())
                    {
                        Dictionary<int, Model.Types.StoreDisplay> storeDCT = StoreResolver.GetStoresDct();
                        while (rs.Read())
                        {
                            retVal.Add(new MonthEndCustomerDeposit(rs,storeDCT,combineStores));
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// Columns are appended in call order and WriteRec ends the record, so the order here sets
        /// the file layout.
        /// </summary>
        public void WriteRecord(CSVOutputClass CSVOutput, ICSVWriter inWriter)
        {
            CSVOutput.AddColumn("Report Type", "CUST DEPOSIT");
            // The store code is derived from the resolved long caption, not from the Store number.
            CSVOutput.AddColumn("Store", StoreResolver.GetCSVStoreCodeFromResolvedString(StoreCaptionLong));
            CSVOutput.AddColumn("Invoice Num", OrderNumber);
            // The Order Date column is filled with InvoiceDate, which the query takes from
            // InvPrtDate.
            CSVOutput.AddDateColumn("Order Date", InvoiceDate);
            CSVOutput.AddColumn("Del Date", "");
            CSVOutput.AddColumn("Customer Name", CutomerName);
            // For this report type, P1 through P4 are always 0, and Del Date, Invoice Date and
            // Main are always empty.
            CSVOutput.AddColumn("P1", 0);
            CSVOutput.AddColumn("P2", 0);
            CSVOutput.AddColumn("P3", 0);
            CSVOutput.AddColumn("P4", 0);
            CSVOutput.AddColumn("Balance", EndingBalance); // this is ending balance
            CSVOutput.AddColumn("Invoice Date", "");
            CSVOutput.AddColumn("Invoice Total", BeginningBalance); // This is Beginning Balance
            // E.g. a beginning balance of 500.00 and an ending balance of 120.00 give a Payment of
            // 380.00.
            CSVOutput.AddColumn("Payment", BeginningBalance - EndingBalance); // This is a calculated payment
            CSVOutput.AddColumn("Disc_Amt", Discount);
            CSVOutput.AddColumn("Main", "");
            CSVOutput.AddColumn("Customer Type", CustomerType);
            CSVOutput.WriteRec();
        }
    }
}
