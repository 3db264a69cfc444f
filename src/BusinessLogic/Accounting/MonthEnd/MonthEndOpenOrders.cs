/*
 * Builds the month-end open orders listing. Get runs one query for invoices dated on or before
 * month end that are still open at month end, computing each invoice's payments and balance as of
 * that date. Each row becomes a record with captions resolved from a store dictionary loaded once
 * per call. WriteRecord writes a record as one row of the 17-column CSV layout shared with
 * MonthEndCustomerDiscount.
 */
using Newtonsoft.Json;
using NLog;
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.Accounting.MonthEnd
{
    public class MonthEndOpenOrders : ICSVWriter
    {
        private static string BASE_QUERY =
            @"Select [Header].[Inv_Num],[Header].[Cust_Name],[Header].[Grand_Inv_Total],Round(Coalesce([Payments].[TotalPayment],0),2) [Payment], "
            + @" Round([Header].[Grand_Inv_Total] - Coalesce([Payments].[TotalPayment],0),2) [Balance],Coalesce([CustMain].[Cust_Name],''),[JobType].[JobTypeFullName],[Header].[Inv_Type], "
            + @"[Header].[Store],  [Header].[Inv_Date], [Header].[InvPrtDate], [Header].[AgeFrom]  From[Header] Left Outer Join "
            + @" (Select [Receipt].[Inv_Num], Sum([Receipt].[Tot_Amt] + [Receipt].[Disc_Amt]) [TotalPayment]	 From [Receipt] Where [Receipt].[Pay_Date] <= @MonthEndDate "
            + @" Group By[Receipt].[Inv_Num]) [Payments] on [Header].[Inv_Num] = [Payments].[Inv_Num] "
            + @" Join [JobType] on [JobType].[JobType] = [Header].[Job_Type] "
            + @" Left Outer Join [Customer] on [Header].[CustSeqNum] = [Customer].[SeqNum] "
            + @" Left Outer Join [Customer] CustMain on [Customer].[ReferringMember] = [CustMain].[SeqNum] "
            + @" Where ([Header].[AgeFrom] = '' OR [Header].[AgeFrom] > @MonthEndDate)"
            + @" and [Header].[Inv_Date] <= @MonthEndDate "
            + @" AND [Header].[Inv_Type] in @InvTypes"
            + @" AND [Header].[Store] in @Stores Order By [Header].[Cust_Name],[Header].[Inv_Num]";


        #region --- Properties -------------------------------------------------  

        static readonly Logger LOG = LogManager.GetLogger(typeof(MonthEndOpenOrders).FullName);


        #region --- JsonProperties -------------------------------
        /// <summary>
        /// ReportType is always U for rows read from the database.
        /// </summary>
        [JsonProperty]
        public string ReportType { get; set; }
        [JsonProperty]
        public string OrderNumber { get; set; }
        [JsonProperty]
        public string CustomerName { get; set; }
        [JsonProperty]
        public double GrandOrderTotal { get; set; }
        [JsonProperty]
        public double Payment { get; set; }
        [JsonProperty]
        public double Balance { get; set; }
        [JsonProperty]
        public string MainCustomer { get; set; }
        [JsonProperty]
        public string CustomerType { get; set; }
        /// <summary>
        /// OrderType is converted from the Inv_Type code. JSON uses ZenlavoEnumConverter with
        /// OriginalInvoice passed to it.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), InvoiceType.OriginalInvoice)]
        public InvoiceType OrderType { get; set; }
        [JsonProperty]
        public string StoreCaptionLong { get; private set; }
        [JsonProperty]
        public string StoreCaptionShort { get; private set; }
        /// <summary>
        /// OrderDate comes from Inv_Date, InvoiceDate from InvPrtDate and BillDate from AgeFrom.
        /// </summary>
        [JsonProperty]
        public Date OrderDate { get; set; }
        [JsonProperty]
        public Date InvoiceDate { get; set; }
        [JsonProperty]
        public Date BillDate { get; set; }
        #endregion

        #endregion

        #region --- Constructors -------------------------------------------------
        /// <summary>
        /// Defaults for an empty record: blank strings, zero amounts, null dates and
        /// OriginalInvoice.
        /// </summary>
        public MonthEndOpenOrders()
        {
            ReportType = "";
            OrderNumber = "";
            CustomerName = "";
            GrandOrderTotal = 0.00;
            Payment = 0.00;
            Balance = 0.00;
            MainCustomer = "";
            CustomerType = "";
            OrderType = InvoiceType.OriginalInvoice;
            StoreCaptionLong = "";
            StoreCaptionShort = "";
            OrderDate = null;
            InvoiceDate = null;
            BillDate = null;
        }
        /// <summary>
        /// Reads the twelve query columns by ordinal, so any change to BASE_QUERY's select list
        /// must keep this order. A NULL in a read column makes its getter throw, which stops Get
        /// with the rows read so far.
        /// </summary>
        public MonthEndOpenOrders(SqlDataReader rs, Dictionary<int, StoreDisplay> inStoreDCT, bool inCombineStores)
        {
            ReportType = "U";
            OrderNumber = rs.GetString(0);
            CustomerName = rs.GetString(1);
            GrandOrderTotal = rs.GetDouble(2);
            Payment = rs.GetDouble(3);
            Balance = rs.GetDouble(4);
            MainCustomer = rs.GetString(5);
            CustomerType = rs.GetString(6);
            OrderType = InvoiceTypeMethods.GetInvoiceType(rs.GetString(7));
            // Both captions come from resolving the store number in column 8 against the shared
            // dictionary, using the caller's combine flag.
            StoreCaptionLong = StoreResolver.ResolveDisplayStore(rs.GetInt32(8), inStoreDCT, inCombineStores).StoreCaptionLong;
            StoreCaptionShort = StoreResolver.ResolveDisplayStore(rs.GetInt32(8), inStoreDCT, inCombineStores).StoreCaptionShort;
            OrderDate = Date.DateFromString(rs.GetString(9));
            InvoiceDate = Date.DateFromString(rs.GetString(10));
            BillDate = Date.DateFromString(rs.GetString(11));
        }
        #endregion

        /// <summary>
        /// inMonthEndDate must be non-null because it is used before the try. Every later failure
        /// is logged and yields the rows read so far, possibly none.
        /// </summary>
        public static List<MonthEndOpenOrders> Get(Date inMonthEndDate, List<int> inStores, bool combineStores, bool claimsOnly)
        {
            List<MonthEndOpenOrders> list = new List<MonthEndOpenOrders>();
            // Example: a date on the 3rd of April becomes the 30th.
            Date thisMonth = new Date(inMonthEndDate.Year, inMonthEndDate.Month, System.DateTime.DaysInMonth(inMonthEndDate.Year, inMonthEndDate.Month));
            List<string> invTypes = new List<string>();

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY;
                    SqlHelper.AddWithValue(cmd, "@MonthEndDate", thisMonth);

                    // A null or empty store list means all store codes from Store.ListStoreCode.
                    if (inStores == null || inStores.Count == 0)
                    {
                        inStores = Store.ListStoreCode();
                    }

                    SqlHelper.InlineAddCommaDelimitedList(cmd, "@Stores", inStores);
                    // Claims-only selects type L; otherwise an empty type code and O are listed.
                    if (claimsOnly)
                    {
                        invTypes.Add("L");
                    }
                    else
                    {
                        invTypes.Add("");
                        invTypes.Add("O");
                    }

                    SqlHelper.InlineAddCommaDelimitedList(cmd, "@InvTypes", invTypes);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // The store dictionary is loaded after the query executes and shared by
                        // every row.
                        Dictionary<int, StoreDisplay> storeDCT = StoreResolver.GetStoresDct();
                        while (rs.Read())
                        {
                            list.Add(new MonthEndOpenOrders(rs, storeDCT, combineStores));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return list;
        }

        /// <summary>
        /// Fills the shared 17-column layout. Del Date takes BillDate, P1 to P4 are always zero,
        /// and StoreResolver converts the long store caption to a CSV store code.
        /// </summary>
        public void WriteRecord(CSVOutputClass CSVOutput, ICSVWriter inWriter)
        {
            CSVOutput.AddColumn("Report Type", this.ReportType);
            CSVOutput.AddColumn("Store", StoreResolver.GetCSVStoreCodeFromResolvedString(this.StoreCaptionLong));
            CSVOutput.AddColumn("Invoice Num", OrderNumber);
            CSVOutput.AddDateColumn("Order Date", OrderDate);
            CSVOutput.AddDateColumn("Del Date", BillDate);
            CSVOutput.AddColumn("Customer Name", CustomerName);
            CSVOutput.AddColumn("P1", 0);
            CSVOutput.AddColumn("P2", 0);
            CSVOutput.AddColumn("P3", 0);
            CSVOutput.AddColumn("P4", 0);
            CSVOutput.AddColumn("Balance", Balance);
            CSVOutput.AddDateColumn("Invoice Date", InvoiceDate);
            CSVOutput.AddColumn("Invoice Total", GrandOrderTotal);
            CSVOutput.AddColumn("Payment", Payment);
            // Disc_Amt is computed here rather than read, as the grand total minus the rounded
            // Payment, with no further rounding; with 500.00 and 320.00 it is 180.00.
            CSVOutput.AddColumn("Disc_Amt", GrandOrderTotal - Payment);
            CSVOutput.AddColumn("Main", MainCustomer);
            CSVOutput.AddColumn("Customer Type", CustomerType);
            CSVOutput.WriteRec();
        }

    }
}
