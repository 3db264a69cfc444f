/*
 * Produces the month-end customer discount summary. Get runs one grouped query that totals
 * discount amounts paid on or before month end, per store and discount account, for invoices still
 * open at month end. Each result row becomes a record whose store and account captions are
 * resolved from dictionaries loaded once per call. WriteRecord lays a record into the same
 * 17-column layout that MonthEndOpenOrders writes, and GetCSVOutput collects a list into one
 * CSVOutputClass.
 */
using Newtonsoft.Json;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.Accounting.MonthEnd
{
    public class MonthEndCustomerDiscount : ICSVWriter
    {
        #region --- Query ------------------------

        /*
        Select
            [Header].[Store],
            [Discounts].[Disc_Act],
            Sum([Discounts].[TotalPaid])
        From [Header] left outer Join
        (Select
            [Receipt].[Inv_Num],
            [Receipt].[Disc_Act],
            Sum([Receipt].[Disc_Amt]) TotalPaid
        From [Receipt]
        Where
            [Receipt].[Pay_Date] <= @MonthEndDate AND
            Round([Receipt].[Disc_Amt],2) != 0
        Group By
            [Receipt].[Inv_Num],
            [Receipt].[Disc_Act])
        [Discounts] on
            [Header].[Inv_Num] = [Discounts].[Inv_Num]
        Where
            ([Header].[AgeFrom] = '' OR
            [Header].[AgeFrom] > @MonthEndDate) and
            [Header].[Inv_Type] in @ClaimsOnly and
            [Header].[Voided] = 0 AND
            (Round(Coalesce([Discounts].[TotalPaid],0),2) != 0 AND
            [Header].[Store] in @Stores)
        Group By
            [Header].[Store],
            [Discounts].[Disc_Act]
        Order By
            [Header].[Store],
            [Discounts].[Disc_Act]
        */
        #endregion

        static readonly Logger LOG = LogManager.GetLogger(typeof(MonthEndCustomerDiscount).FullName);

        private static string BASE_QUERY =
            @"Select [Header].[Store],[Discounts].[Disc_Act],Sum([Discounts].[TotalPaid]) "
            + @"From [Header] left outer Join "
            + @"(Select [Receipt].[Inv_Num], [Receipt].[Disc_Act], Sum([Receipt].[Disc_Amt]) TotalPaid "
            + @"From [Receipt] Where [Receipt].[Pay_Date] <= @MonthEndDate AND Round([Receipt].[Disc_Amt],2) != 0 "
            + @"Group By[Receipt].[Inv_Num],[Receipt].[Disc_Act]) "
            + @"[Discounts] on[Header].[Inv_Num] = [Discounts].[Inv_Num] "
            + @"Where ([Header].[AgeFrom] = '' OR[Header].[AgeFrom] > @MonthEndDate) and [Header].[Inv_Type] in @ClaimsOnly and [Header].[Voided] = 0 "
            + @"AND (Round(Coalesce([Discounts].[TotalPaid],0),2) != 0 AND [Header].[Store] in @Stores) "
            + @"Group By [Header].[Store],[Discounts].[Disc_Act] Order By [Header].[Store],[Discounts].[Disc_Act]";


        #region --- JsonProperties -------------------------------------------------
        /// <summary>
        /// Store is the raw store number from column 0; both captions are resolved from it when the
        /// row is read.
        /// </summary>
        [JsonProperty]
        public int Store { get; set; }
        [JsonProperty]
        public string DiscountAccountCode { get; set; }
        [JsonProperty]
        public string DiscountAccountCodeCaption { get; set; }
        [JsonProperty]
        public double TotalPaid { get; set; }
        [JsonProperty]
        public string StoreCaptionLong { get; private set; }
        [JsonProperty]
        public string StoreCaptionShort { get; private set; }
        #region --- Constructors --------------------------
        /// <summary>
        /// Defaults: zero store and total, empty codes and empty captions.
        /// </summary>
        public MonthEndCustomerDiscount()
        {
            Store = 0;
            DiscountAccountCode = "";
            DiscountAccountCodeCaption = "";
            TotalPaid = 0;
            StoreCaptionLong = "";
            StoreCaptionShort = "";
        }
        #endregion

        #region --- Constructors --------------------------
        /// <summary>
        /// Reads the three query columns by ordinal: store number, discount account code and summed
        /// discount. A NULL in any of them makes its getter throw, and Get then logs the error and
        /// returns the rows read before it.
        /// </summary>
        public MonthEndCustomerDiscount(SqlDataReader rs, Dictionary<int, StoreDisplay> inStoreDCT, bool inCombineStores, Dictionary<string, string> inAccountCodesDct)
        {
            Store = rs.GetInt32(0);
            DiscountAccountCode = rs.GetString(1);
            // The caption is looked up in the account dictionary Get passes in, with the flag set
            // to false.
            DiscountAccountCodeCaption = AccountCodeResolver.ResolveDisplayAccountCode(DiscountAccountCode, inAccountCodesDct, false);
            // Example: receipts of 5.00 and 2.50 under one account on one invoice, plus 3.00 under
            // the same account on another invoice of the same store, give that store and account a
            // TotalPaid of 10.50.
            TotalPaid = rs.GetDouble(2);
            StoreCaptionLong = StoreResolver.ResolveDisplayStore(Store, inStoreDCT, inCombineStores).StoreCaptionLong;
            StoreCaptionShort = StoreResolver.ResolveDisplayStore(Store, inStoreDCT, inCombineStores).StoreCaptionShort;
        }

        #endregion
        #endregion

        #region --- Methods -------------------------------------------------
        /// <summary>
        /// Returns an empty or partial list instead of throwing: any exception inside the try is
        /// logged, and the rows read before it are kept. inMonthEndDate must be non-null, since it
        /// is dereferenced before the try block.
        /// </summary>
        public static List<MonthEndCustomerDiscount> Get(Date inMonthEndDate, List<int> inStores, ClaimsOnly claimsOnly, bool combineStores)
        {
            List<MonthEndCustomerDiscount> list = new List<MonthEndCustomerDiscount>();
            // Any day is moved to its month's last day. For example, a February date becomes the
            // 29th in a leap year and the 28th otherwise.
            Date thisMonth = new Date(inMonthEndDate.Year, inMonthEndDate.Month, System.DateTime.DaysInMonth(inMonthEndDate.Year, inMonthEndDate.Month));
            List<string> invTypes = new List<string>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {

                    // Claims use type L only; any other ClaimsOnly value selects the blank and O
                    // types.
                    if (claimsOnly == ClaimsOnly.Claims)
                    {
                        invTypes.Add("L");
                    }
                    else
                    {
                        invTypes.Add(" ");
                        invTypes.Add("O");
                    }

                    cmd.CommandText = BASE_QUERY;
                    SqlHelper.AddWithValue(cmd, "@MonthEndDate", thisMonth);

                    // A null or empty store list is replaced with every store code from
                    // Store.ListStoreCode.
                    if (inStores != null && inStores.Count > 0)
                    {
                        SqlHelper.InlineAddCommaDelimitedList(cmd, "@Stores", inStores);
                    }
                    else
                    {
                        inStores = Zenlavo.Model.Common.Store.ListStoreCode();
                        SqlHelper.InlineAddCommaDelimitedList(cmd, "@Stores", inStores);
                    }

                    SqlHelper.InlineAddCommaDelimitedList(cmd, "@ClaimsOnly", invTypes);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Both lookup dictionaries are loaded once, after the query runs, and
                        // shared by every row.
                        Dictionary<int, StoreDisplay> storeDCT = StoreResolver.GetStoresDct();
                        Dictionary<string, string> accountCodesDct = AccountCodeResolver.GetAccountCodesDct(null);
                        while (rs.Read())
                        {
                            list.Add(new MonthEndCustomerDiscount(rs, storeDCT, combineStores, accountCodesDct));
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

        #endregion

        /// <summary>
        /// Uses the same 17 headers, in the same order, as MonthEndOpenOrders.WriteRecord but fills
        /// them differently. The account code goes under Invoice Num and the discount total under
        /// Order Date. Report Type is always CUST DISCOUNT, and the remaining columns get empty
        /// strings or zeros. The store column is the long caption as is, without the CSV store-code
        /// conversion the open-orders row applies.
        /// </summary>
        public void WriteRecord(CSVOutputClass CSVOutput, ICSVWriter inWriter)
        {
            CSVOutput.AddColumn("Report Type", "CUST DISCOUNT");
            CSVOutput.AddColumn("Store", this.StoreCaptionLong);
            CSVOutput.AddColumn("Invoice Num", DiscountAccountCode);
            CSVOutput.AddColumn("Order Date", TotalPaid);
            CSVOutput.AddColumn("Del Date", "");
            CSVOutput.AddColumn("Customer Name", "");
            CSVOutput.AddColumn("P1", 0);
            CSVOutput.AddColumn("P2", 0);
            CSVOutput.AddColumn("P3", 0);
            CSVOutput.AddColumn("P4", 0);
            CSVOutput.AddColumn("Balance", 0);
            CSVOutput.AddColumn("Invoice Date", "");
            CSVOutput.AddColumn("Invoice Total", 0);
            CSVOutput.AddColumn("Payment", 0);
            CSVOutput.AddColumn("Disc_Amt", 0);
            CSVOutput.AddColumn("Main", "");
            CSVOutput.AddColumn("Customer Type", "");
            CSVOutput.WriteRec();
        }

        /// <summary>
        /// Each record writes one row, in list order; a null list throws.
        /// </summary>
        public static CSVOutputClass GetCSVOutput(List<MonthEndCustomerDiscount> data)
        {
            CSVOutputClass CSVOutput = new CSVOutputClass();

            foreach (ICSVWriter thisrec in data)
            {
                thisrec.WriteRecord(CSVOutput, thisrec);
            }

            return CSVOutput;
        }
    }

}
