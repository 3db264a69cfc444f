/*
 * Runs the month-end unbooked-invoice query and turns each result row into a flat record for JSON
 * or CSV output. Query gives the ARMonthEndUnbookedFind a new SqlCommand and writes a
 * multi-statement batch that fills temporary table #A, trims it and selects from it. It lets the
 * filter bind stores and @EndDate, reads rows only when the filter ends up active, and drops #A
 * afterwards. WriteRecord and GetCSVOutput then emit one CSV record per row in a fixed column
 * order.
 */
using Newtonsoft.Json;
using Zenlavo.Resolvers;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.Accounting.AR
{
    [JsonObject]
    public class ARMonthEndUnbookedRow : ICSVWriter
    {
        #region constructor/destructor
        [JsonConstructor]
        private ARMonthEndUnbookedRow()
        {
            StoreCaptionLong = "";
            Description = "";
            Customer = "";
            JobNumber = "";
            OrderNumber = "";

            OrderDate = null;
            EstimatedDeliveryDate = null;
            BillDate = null;
            BookDate = null;
            Amount = 0;

        }
        /// <summary>
        /// Column ordinals follow the final SELECT from #A in Query.
        /// </summary>
        private ARMonthEndUnbookedRow(SqlDataReader rs, Dictionary<int, StoreDisplay> storeDict, bool combineStore) : this()
        {
            // The store number is resolved through the dictionary that Query loads once.
            // combineStore is passed to the resolver together with it.
            StoreCaptionLong = StoreResolver.ResolveDisplayStore(rs.GetInt32(0), storeDict, combineStore).StoreCaptionLong;
            Description = rs.GetString(1);
            Customer = rs.GetString(2);
            this.JobNumber = rs.GetString(3);
            OrderNumber = rs.GetString(4);

            // Column 5 (Inv_Date) fills OrderDate, 6 (Prom_Date) fills EstimatedDeliveryDate, 7
            // (AgeFrom) fills BillDate and 8 (Del_Date) fills BookDate. All four are stored as
            // strings and parsed by Date.DateFromString.
            OrderDate = Date.DateFromString(rs.GetString(5));
            EstimatedDeliveryDate = Date.DateFromString(rs.GetString(6));
            BillDate = Date.DateFromString(rs.GetString(7));
            BookDate = Date.DateFromString(rs.GetString(8));
            // For rows from the first half of the union, Amount arrives already negated by the -1*
            // in the SQL.
            Amount = rs.GetDouble(9);
        }
        #endregion
        #region properties
        [JsonProperty]
        public string StoreCaptionLong { get; private set; }

        [JsonProperty]
        public string Description { get; private set; }

        [JsonProperty]
        public string Customer { get; private set; }

        [JsonProperty]
        public string JobNumber { get; private set; }

        [JsonProperty]
        public string OrderNumber { get; private set; }

        [JsonProperty]
        public Date OrderDate { get; private set; }

        [JsonProperty]
        public Date EstimatedDeliveryDate { get; private set; }

        [JsonProperty]
        public Date BillDate { get; private set; }

        [JsonProperty]
        public Date BookDate { get; private set; }

        [JsonProperty]
        public double Amount { get; private set; }
        #endregion

        #region public methods
        public override string ToString()
        {
            return this.OrderNumber;
        }
        #endregion

        #region static methods
        /// <summary>
        /// Returns the rows of the final SELECT. It returns an empty list when the filter is
        /// inactive or when anything throws.
        /// </summary>
        public static List<ARMonthEndUnbookedRow> Query(ARMonthEndUnbookedFind monthEndFind)
        {
            List<ARMonthEndUnbookedRow> lst = new List<ARMonthEndUnbookedRow>();
            try
            {
                // The same command object is both the local that gets disposed and the filter's
                // SqlCommand, so the filter adds its parameters to the command that runs.
                using (SqlCommand sqlCommand = monthEndFind.SqlCommand = DbLogon.SqlCommand)
                {
                    try
                    {
                        // Invoices booked by the end date but delivered later or not yet, with the
                        // amount negated, go into #A together with (UNION after the store list) the
                        // delivered but unbooked invoices; the final SELECT of #A is what the
                        // reader reads.
                        monthEndFind.SqlCommand.CommandText = "SELECT A.[Store],COALESCE(C.Description,'') AS [Description],A.[Cust_Name],A.[JobNumber],A.[Inv_Num],A.[Inv_Date],A.[Prom_Date],A.[AgeFrom],A.[Del_Date],-1*A.[Grand_Inv_Total] AS [Grand_Inv_Total] INTO #A FROM dbo.[Header] A WITH(NOLOCK) " +
                            "LEFT OUTER JOIN dbo.[GroupDetail] B WITH(NOLOCK) ON A.[SeqNum]=B.[HeaderSeqNum] " +
                            "LEFT OUTER JOIN dbo.[GroupHead] C WITH(NOLOCK) ON B.[GroupHeadSeqNum]=C.[SeqNum] " +
                            "WHERE A.[ERRM]=1 AND ([AgeFrom]<=@EndDate AND [AgeFrom]<>'') " +
                            "AND (A.[Del_Date]='' OR [Del_Date]>@EndDate) AND A.[Cust_Name] NOT LIKE '%**VOID**' " +
                            "AND A.[Store] IN @STOREUNION " +
                            "SELECT A.[Store],COALESCE(C.[Description], '') AS[Description],A.[Cust_Name],A.[JobNumber],A.[Inv_Num],A.[Inv_Date],A.[Prom_Date],A.[AgeFrom],A.[Del_Date],A.[Grand_Inv_Total] FROM dbo.[Header] A WITH(NOLOCK) " +
                            "LEFT OUTER JOIN dbo.[GroupDetail] B WITH(NOLOCK) ON A.[SeqNum]=B.[HeaderSeqNum] " +
                            "LEFT OUTER JOIN dbo.[GroupHead] C WITH(NOLOCK) ON B.[GroupHeadSeqNum]=C.[SeqNum] " +
                            "WHERE A.[ERRM]=1 AND ([AgeFrom]>@EndDate OR [AgeFrom]='') AND (A.[Del_Date]<=@EndDate AND [Del_Date]<>'') AND A.[Cust_Name] NOT LIKE '%**VOID**' " +
                            "AND A.[Store] IN @STORE; " +
                            "DELETE #A WHERE [Del_Date]< @EndDate AND [Del_Date]<>'' AND [AgeFrom]<=@EndDate AND [AgeFrom]<>''; " +
                            "SELECT [Store],[Description],[Cust_Name],[JobNumber],[Inv_Num],[Inv_Date],[Prom_Date],[AgeFrom],[Del_Date],[Grand_Inv_Total] FROM #A;";
                        // BuildFilter has to run after CommandText is set, because the filter's
                        // work applies to this command and decides FilterActive.
                        monthEndFind.BuildFilter(false);
                        // With no stores or no Date, the batch is never executed and #A is never
                        // created. The finally block checks the same flag before dropping it.
                        if (monthEndFind.FilterActive)
                        {
                            using (SqlDataReader sqlReader = monthEndFind.SqlCommand.ExecuteReader())
                            {
                                // Store display data is loaded once per query, not once per row.
                                Dictionary<int, StoreDisplay> storeDict = StoreResolver.GetStoresDct();
                                while (sqlReader.Read())
                                {
                                    lst.Add(new ARMonthEndUnbookedRow(sqlReader, storeDict, monthEndFind.CombineStores));
                                }
                            }
                        }
                    }
                    finally { if (monthEndFind.FilterActive) { monthEndFind.SqlCommand.CommandText = "DROP TABLE #A"; SqlHelper.ExecuteTableCreateDelete(sqlCommand); } }
                }
            }
            catch (Exception) { lst = new List<ARMonthEndUnbookedRow>(); }
            // Because of the catch above, any failure looks to the caller the same as an empty
            // result.
            return lst;
        }
        /// <summary>
        /// Writes ten columns in a fixed order, then ends the record with WriteRec. The date
        /// columns go through AddDateColumn, and Amount is written as its double value.
        /// </summary>
        public void WriteRecord(CSVOutputClass CSVOutput, ICSVWriter inWriter)
        {
            CSVOutput.AddColumn("Store", this.StoreCaptionLong);
            CSVOutput.AddColumn("Invoice Num", this.OrderNumber);
            CSVOutput.AddColumn("Sold To", this.Customer);
            CSVOutput.AddColumn("Bill Group", this.JobNumber);
            CSVOutput.AddColumn("(User Defined)", this.Description);
            CSVOutput.AddDateColumn("Order Date", this.OrderDate);
            CSVOutput.AddDateColumn("Est Del Date", this.EstimatedDeliveryDate);
            CSVOutput.AddDateColumn("Bill Date", this.BillDate);
            CSVOutput.AddDateColumn("Book Date", this.BookDate);
            CSVOutput.AddColumn("Amount", this.Amount);
            CSVOutput.WriteRec();
        }

        /// <summary>
        /// Builds a new CSV output holding one record per row, in list order. An empty list yields
        /// an output with no records.
        /// </summary>
        public static CSVOutputClass GetCSVOutput(List<ARMonthEndUnbookedRow> data)
        {
            CSVOutputClass csvOutput = new CSVOutputClass();
            foreach (var item in data) { item.WriteRecord(csvOutput, item); }
            return csvOutput;
        }
        #endregion
    }
}
