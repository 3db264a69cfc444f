/*
 * Builds the detail rows and box totals of a month-end GST return from five sources:
 * accounts-payable invoices, bank charges, deposits, customer orders and payroll earnings. Each
 * row can also be written out as CSV. Get creates two scratch tables from one schema. The first
 * collects every non-TAXPD amount per source document and the second collects the TAXPD amounts;
 * per-source updates then fold each TAXPD sum into the matching first-table rows and derive a
 * rate. After tagging bank rows, adding a sort key and totalling by GST code, Get reads the first
 * table into instances of this class and fills either a Canadian or another country's summary. The
 * scratch tables are dropped at the end and after a failure, and an exception in the main body
 * yields a fresh, empty result object.
 */
using Newtonsoft.Json;
using NLog;
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;

namespace Zenlavo.Model.GridDataSources
{
    /// <summary>
    /// Serialized with Newtonsoft.Json through its JsonProperty members and written to CSV through
    /// ICSVWriter.WriteRecord. Instances come either from the JSON constructor or from one record
    /// of FILL_DATAROWS_SQL.
    /// </summary>
    [JsonObject]
    public class MonthEndGSTDataRow : ICSVWriter
    {
        /// <summary>
        /// NLog logger named after this class's full name and shared by every instance.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(MonthEndGSTDataRow).FullName);

        /// <summary>
        /// Schema for both scratch tables; ^T is swapped for the generated table name before
        /// running. SeqNum is an identity column, Trans_Date holds the date as text of up to eight
        /// characters, and Source records which query produced the row ('AP', 'BC', 'DP', 'OE' or
        /// 'PAY'). Every amount column is Not Null, so each insert below supplies 0.0 for the
        /// columns it does not fill.
        /// </summary>
        private static string CREATE_SQL = @"Create Table ^T  (SeqNum Int Identity Not Null,Store VarChar(10) Not Null,Inv_Num VarChar(22),
                                         Trans_Date VarChar(8) Not Null,Name Varchar(80) Not Null,Rate Float Not Null,Sale_Amt Float Not Null,
                                         Pur_Amt Float Not Null,TaxCollected Float Not Null,TaxPaid Float Not Null,Source Varchar(10),GSTCode VarChar(5) Not Null)";

        private static string AP_SQL_QUERY1 = @"Insert ^T1 ([Store], [Trans_Date], [Inv_Num], [Name], [Rate], [Sale_Amt], [Pur_Amt], [TaxCollected], [TaxPaid],[Source],[GSTCode])
                                            (Select dbo.GetStore(A.Store_Loc,@A1),B.Inv_Date,B.Inv_Num,B.Supplier,0.0,0.0,Sum(Amt),0.0,0.0,'AP',C.GSTCode From dbo.APDetail A with (NOLOCK)
                                            Join dbo.ActsPay B with (NOLOCK) On A.APSeqNum = B.SeqNum
                                            Join dbo.GSTCodes C On A.GSTCodeSeqNum = C.SeqNum
                                            Where B.Inv_Date Between @P1 AND @P2 and C.GSTCode != 'TAXPD' ^Store
                                            Group By dbo.GetStore(A.Store_Loc,@A1),B.Inv_Num,B.Inv_Date,B.Supplier,GSTCode)";

        /// <summary>
        /// Same grouping as AP_SQL_QUERY1 but restricted to TAXPD lines, with the sum placed in
        /// TaxPaid of table 2. These rows exist to be folded back into table 1 by AP_SQL_QUERY3.
        /// </summary>
        private static string AP_SQL_QUERY2 = @"Insert ^T2 ([Store], [Trans_Date], [Inv_Num], [Name], [Rate], [Sale_Amt], [Pur_Amt], [TaxCollected], [TaxPaid],[Source],[GSTCode])
                                            (Select dbo.GetStore(A.Store_Loc,@A1),B.Inv_Date,B.Inv_Num,B.Supplier,0.0,0.0,0.0,0.0,Sum(Amt),'AP',C.GSTCode From dbo.APDetail A with (NOLOCK)
                                            Join dbo.ActsPay B with (NOLOCK) On A.APSeqNum = B.SeqNum
                                            Join dbo.GSTCodes C On A.GSTCodeSeqNum = C.SeqNum
                                            Where B.Inv_Date Between @P1 AND @P2 and C.GSTCode = 'TAXPD' ^Store
                                            Group By dbo.GetStore(A.Store_Loc,@A1),B.Inv_Num,B.Inv_Date,B.Supplier,GSTCode)";

        /// <summary>
        /// Folds AP TAXPD sums into the matching table-1 AP rows, joined on store, name and invoice
        /// number; date and GST code are not join keys. SQL Server evaluates every SET expression
        /// against the row as it was before the update, so Rate uses the original Pur_Amt: Pur_Amt
        /// 100 and TaxPaid 10 give Pur_Amt 110, TaxPaid 10 and Rate 10. A.Pur_Amt &lt;&gt; 0 keeps
        /// the division from dividing by zero, and Get appends a GST-code exclusion to this WHERE
        /// clause.
        /// </summary>
        private static string AP_SQL_QUERY3 = @"Update ^T1 Set Pur_Amt = A.Pur_Amt + B.TaxPaid,TaxPaid = B.TaxPaid,Rate = B.TaxPaid/A.Pur_Amt*100
                                            From ^T1 A Join ^T2 B On A.Store = B.Store And A.Name =  B.Name AND A.Inv_Num = B.Inv_Num AND A.Source = 'AP' Where A.Pur_Amt <> 0";

        private static string BANK_CHARGE_QUERY1 = @"Insert ^T1 ([Store], [Trans_Date], [Inv_Num], [Name], [Rate], [Sale_Amt], [Pur_Amt], [TaxCollected], [TaxPaid],[Source],[GSTCode])
                                                 (Select dbo.GetStore(B.Store_Loc,@A1),B.Trans_Date,BatchNum,A.Supplier,0.0,0.0,Sum(Trans_Amt),0.0,0.0,'BC',C.GSTCode From @C A with (NOLOCK)
                                                 Join dbo.Journal B with (NOLOCK) On A.SeqNum = B.BC_Dep_SeqNum AND B.BC_Dep_XFerChkAct = @P7
                                                 Join dbo.GSTCodes C On B.GSTCodeSeqNum = C.SeqNum
                                                 Where B.Trans_Date Between @P1 AND @P2 and C.GSTCode != 'TAXPD' ^Store AND A.Trans_Type = 'S' AND B.Trans_Type = 'D'
                                                 Group By dbo.GetStore(B.Store_Loc,@A1),B.Trans_Date,BatchNum,A.Supplier,C.GSTCode)";

        /// <summary>
        /// TAXPD counterpart of BANK_CHARGE_QUERY1; it puts the bank-charge tax into TaxPaid of
        /// table 2 for BANK_CHARGE_QUERY5 to fold in.
        /// </summary>
        private static string BANK_CHARGE_QUERY2 = @"Insert ^T2 ([Store], [Trans_Date], [Inv_Num], [Name], [Rate], [Sale_Amt], [Pur_Amt], [TaxCollected], [TaxPaid],[Source],[GSTCode])
                                                 (Select dbo.GetStore(B.Store_Loc,@A1),B.Trans_Date,BatchNum,A.Supplier,0.0,0.0,0.0,0.0,Sum(Trans_Amt),'BC',C.GSTCode From @C A with (NOLOCK)
                                                 Join dbo.Journal B with (NOLOCK) On A.SeqNum = B.BC_Dep_SeqNum AND B.BC_Dep_XFerChkAct = @P7
                                                 Join dbo.GSTCodes C On B.GSTCodeSeqNum = C.SeqNum
                                                 Where B.Trans_Date Between @P1 AND @P2 and C.GSTCode = 'TAXPD' ^Store AND A.Trans_Type = 'S' AND B.Trans_Type = 'D'
                                                 Group By dbo.GetStore(B.Store_Loc,@A1),B.Trans_Date,BatchNum,A.Supplier,C.GSTCode)";

        /// <summary>
        /// Deposits: check-table type 'D' with journal type 'C'; non-TAXPD lines are summed into
        /// Sale_Amt of table 1 under Source 'DP'.
        /// </summary>
        private static string BANK_CHARGE_QUERY3 = @"Insert ^T1 ([Store], [Trans_Date], [Inv_Num], [Name], [Rate], [Sale_Amt], [Pur_Amt], [TaxCollected], [TaxPaid],[Source],[GSTCode])
                                                 (Select dbo.GetStore(B.Store_Loc,@A1),B.Trans_Date,BatchNum,A.Supplier,0.0,Sum(Trans_Amt),0.0,0.0,0.0,'DP',C.GSTCode From @C A with (NOLOCK)
                                                 Join dbo.Journal B with (NOLOCK) On A.SeqNum = B.BC_Dep_SeqNum AND B.BC_Dep_XFerChkAct = @P7
                                                 Join dbo.GSTCodes C On B.GSTCodeSeqNum = C.SeqNum
                                                 Where B.Trans_Date Between @P1 AND @P2 and C.GSTCode != 'TAXPD' ^Store AND A.Trans_Type = 'D' AND B.Trans_Type = 'C'
                                                 Group By dbo.GetStore(B.Store_Loc,@A1),B.Trans_Date,BatchNum,A.Supplier,C.GSTCode)";

        /// <summary>
        /// TAXPD deposit lines go to table 2; as in BANK_CHARGE_QUERY3, the sum is placed in
        /// Sale_Amt and TaxPaid is written as 0.0.
        /// </summary>
        private static string BANK_CHARGE_QUERY4 = @"Insert ^T2 ([Store], [Trans_Date], [Inv_Num], [Name], [Rate], [Sale_Amt], [Pur_Amt], [TaxCollected], [TaxPaid],[Source],[GSTCode])
                                                 (Select dbo.GetStore(B.Store_Loc,@A1),B.Trans_Date,BatchNum,A.Supplier,0.0,Sum(Trans_Amt),0.0,0.0,0.0,'DP',C.GSTCode From @C A with (NOLOCK)
                                                 Join dbo.Journal B with (NOLOCK) On A.SeqNum = B.BC_Dep_SeqNum AND B.BC_Dep_XFerChkAct = @P7
                                                 Join dbo.GSTCodes C On B.GSTCodeSeqNum = C.SeqNum
                                                 Where B.Trans_Date Between @P1 AND @P2 and C.GSTCode = 'TAXPD' ^Store AND A.Trans_Type = 'D' AND B.Trans_Type = 'C'
                                                 Group By dbo.GetStore(B.Store_Loc,@A1),B.Trans_Date,BatchNum,A.Supplier,C.GSTCode)";

        /// <summary>
        /// Bank-charge version of AP_SQL_QUERY3, limited to table-1 rows with Source 'BC'. Get runs
        /// it once after the per-account loop, so it covers the rows of every checking account
        /// together.
        /// </summary>
        private static string BANK_CHARGE_QUERY5 = @"Update ^T1 Set Pur_Amt = A.Pur_Amt + B.TaxPaid,TaxPaid = B.TaxPaid,Rate = B.TaxPaid/A.Pur_Amt*100
                                                 From ^T1 A Join ^T2 B On A.Store = B.Store And A.Name = B.Name AND A.Inv_Num = B.Inv_Num AND A.Source = 'BC' Where A.Pur_Amt <> 0";

        /// <summary>
        /// Same fold-in as BANK_CHARGE_QUERY5, applied to table-1 rows with Source 'DP'.
        /// </summary>
        private static string BANK_CHARGE_QUERY6 = @"Update ^T1 Set Pur_Amt = A.Pur_Amt + B.TaxPaid,TaxPaid = B.TaxPaid,Rate = B.TaxPaid/A.Pur_Amt*100
                                                 From ^T1 A Join ^T2 B On A.Store = B.Store And A.Name = B.Name AND A.Inv_Num = B.Inv_Num AND A.Source = 'DP' Where A.Pur_Amt <> 0";

        /// <summary>
        /// Canadian order sales from JobCost joined to Header for invoice types '', 'O' and 'L'.
        /// The filter is on JobCost.Del_Date while the stored date comes from Header.Del_Date.
        /// Sale_Amt excludes both taxes (Tot_Sales 105, SalesTax 5, MiscTax 0 gives 100), Rate
        /// turns the fraction into a percent (0.05 becomes 5), and the code is 'GST' for Tax_Status
        /// 'T' and 'FRE' otherwise. There is no ^Store placeholder, so the Stores list does not
        /// narrow these rows.
        /// </summary>
        private static string ORDERS_QUERY_IF_CANADA = @"Insert ^T1 ([Store], [Trans_Date], [Inv_Num], [Name], [Rate], [Sale_Amt], [Pur_Amt], [TaxCollected], [TaxPaid],[Source],[GSTCode])
                                                     (Select dbo.GetStore(A.Store_Loc,@A1),B.Del_Date,A.Inv_Num,B.Cust_Name,A.SalesTaxPerc*100,A.Tot_Sales-A.SalesTax-A.MiscTax,0.0,A.SalesTax,0.0,'OE',
                                                     Case When B.Tax_Status = 'T' Then 'GST' Else 'FRE' End
                                                     From dbo.JobCost A with (NOLOCK) 
                                                     Join dbo.Header B with (NOLOCK) On A.Inv_Num = B.Inv_Num AND B.Inv_Type In ('','O','L') 
                                                     Where A.Del_Date Between @P1 AND @P2)";
        
        /// <summary>
        /// Variant for other countries: identical except that Sale_Amt is the full Tot_Sales, tax
        /// included.
        /// </summary>
        private static string ORDERS_QUERY_ELSE = @"Insert ^T1 ([Store], [Trans_Date], [Inv_Num], [Name], [Rate], [Sale_Amt], [Pur_Amt], [TaxCollected], [TaxPaid],[Source],[GSTCode])
                                                (Select dbo.GetStore(A.Store_Loc,@A1),B.Del_Date,A.Inv_Num,B.Cust_Name,A.SalesTaxPerc*100,A.Tot_Sales,0.0,A.SalesTax,0.0,'OE',
                                                Case When B.Tax_Status = 'T' Then 'GST' Else 'FRE' End
                                                From dbo.JobCost A with (NOLOCK) 
                                                Join dbo.Header B with (NOLOCK) On A.Inv_Num = B.Inv_Num AND B.Inv_Type In ('','O','L') 
                                                Where A.Del_Date Between @P1 AND @P2)";

        /// <summary>
        /// Payroll earnings from rfv_PayhistDetail_Earnings. Each line gets a GST code through the
        /// ChtActs row whose ActCode matches its account. Lines are summed per store, pay date,
        /// cheque number and 'LastName, FirstName' into Pur_Amt of table 1 under Source 'PAY'.
        /// </summary>
        private static string PAYROLL_QUERY1 = @"Insert ^T1 ([Store], [Trans_Date], [Inv_Num], [Name], [Rate], [Sale_Amt], [Pur_Amt], [TaxCollected], [TaxPaid],[Source],[GSTCode])
                                             (Select dbo.GetStore(A.Store,@A1),A.PayDate,Chk_Num,LastName + ', ' + FirstName,0.0,0.0,Sum(Amt),0.0,0.0,'PAY',GSTCode 
                                             From dbo.rfv_PayhistDetail_Earnings A with (NOLOCK)
                                             Join dbo.ChtActs B with (NOLOCK) On A.Act = B.ActCode Join dbo.GSTCodes C with (NOLOCK) On B.GSTCodeSeqNum = C.SeqNum
                                             Where PayDate Between @P1 AND @P2 and C.GSTCode != 'TAXPD' ^Store
                                             Group By dbo.GetStore(A.Store,@A1),A.PayDate,Chk_Num,LastName + ', ' + FirstName,GSTCode)";

        /// <summary>
        /// TAXPD payroll lines go into TaxPaid of table 2 and feed PAYROLL_QUERY3.
        /// </summary>
        private static string PAYROLL_QUERY2 = @"Insert ^T2 ([Store], [Trans_Date], [Inv_Num], [Name], [Rate], [Sale_Amt], [Pur_Amt], [TaxCollected], [TaxPaid],[Source],[GSTCode])
                                             (Select dbo.GetStore(A.Store,@A1),A.PayDate,Chk_Num,LastName + ', ' + FirstName,0.0,0.0,0.0,0.0,Sum(Amt),'PAY',GSTCode 
                                             From dbo.rfv_PayhistDetail_Earnings A with (NOLOCK)
                                             Join dbo.ChtActs B with (NOLOCK) On A.Act = B.ActCode Join dbo.GSTCodes C with (NOLOCK) On B.GSTCodeSeqNum = C.SeqNum
                                             Where PayDate Between @P1 AND @P2 and C.GSTCode = 'TAXPD' ^Store
                                             Group By dbo.GetStore(A.Store,@A1),A.PayDate,Chk_Num,LastName + ', ' + FirstName,GSTCode)";

        /// <summary>
        /// Payroll fold-in, matching table-1 rows with Source 'PAY' on store, the composed name and
        /// cheque number. Unlike the AP fold-in, Get appends no GST-code exclusion to this one.
        /// </summary>
        private static string PAYROLL_QUERY3 = @"Update ^T1 Set Pur_Amt = A.Pur_Amt + B.TaxPaid,TaxPaid = B.TaxPaid,Rate = B.TaxPaid/A.Pur_Amt*100
                                             From ^T1 A Join ^T2 B On A.Store = B.Store And A.Name = B.Name AND A.Inv_Num = B.Inv_Num AND A.Source = 'PAY' Where A.Pur_Amt <> 0";

        /// <summary>
        /// Prefixes '* ' to bank-charge and deposit invoice numbers, so batch 1234 shows as '*
        /// 1234'. It must run after the fold-ins, which join table 1 to table 2 on Inv_Num and
        /// would stop matching once the prefix is added.
        /// </summary>
        private static string TRANSFORM_QUERY1 = @"Update ^T1 Set Inv_Num = '* ' + Inv_Num From ^T1 Where [Source] IN ('BC','DP')";

        /// <summary>
        /// Adds the sort key after all inserts; Not Null Default(0) gives every existing row 0.
        /// </summary>
        private static string TRANSFORM_QUERY2 = @"Alter Table ^T1 Add SortOrder int Not Null Default(0)";

        /// <summary>
        /// Copies each GST code's SeqNum from dbo.GSTCodes into SortOrder. Rows whose code has no
        /// match there keep 0 and sort ahead of matched codes.
        /// </summary>
        private static string TRANSFORM_QUERY3 = @"Update ^T1 Set SortOrder = B.SeqNum From ^T1 A Join dbo.GSTCodes B On A.GSTCode = B.GSTCode";

        /// <summary>
        /// Per-GST-code totals of the four amount columns, read into GSTSummaryInfo objects keyed
        /// by code.
        /// </summary>
        private static string TRANSFORM_QUERY4 = @"Select GSTCode,Sum(Sale_Amt),Sum(Pur_Amt),Sum(TaxCollected),Sum(TaxPaid) From  ^T1 Group By GSTCode";

        /// <summary>
        /// The reader constructor relies on this column order: ordinal 1 is Store, 2 Inv_Num, 3
        /// Trans_Date, 4 Name, 5 to 9 the rate and amounts, and 10 GSTCode. Rows come back grouped
        /// by GST code in GSTCodes order, then by store, date, name and invoice.
        /// </summary>
        private static string FILL_DATAROWS_SQL = @"Select SeqNum,Store,Inv_Num,Trans_Date,Name,Rate,Sale_Amt,Pur_Amt,TaxCollected,TaxPaid,GSTCode From ^T1 
                                              Order By SortOrder,Store,Trans_Date,Name,Inv_Num";

        /// <summary>
        /// Long display caption of the row's store from StoreResolver, not the raw store code held
        /// in the scratch table.
        /// </summary>
        [JsonProperty]
        public string StoreCaptionLong { get; set; }
        [JsonProperty]
        public string GSTCode { get; set; }
        /// <summary>
        /// Null after the JSON constructor unless the JSON supplies a date; WriteRecord then writes
        /// an empty date column.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date TransactionDate { get; set; }
        [JsonProperty]
        public string InvoiceNumber { get; set; }
        [JsonProperty]
        public string Name { get; set; }
        [JsonProperty]
        public double Rate { get; set; }
        [JsonProperty]
        public double SaleAmount { get; set; }
        [JsonProperty]
        public double PurchaseAmount { get; set; }
        [JsonProperty]
        public double TaxCollected { get; set; }
        [JsonProperty]
        public double TaxPaid { get; set; }

        /// <summary>
        /// Used by Json.NET when deserializing. It starts with empty strings, zero amounts and no
        /// date, so properties missing from the JSON keep these values.
        /// </summary>
        [JsonConstructor]
        public MonthEndGSTDataRow()
        {
            this.StoreCaptionLong = "";
            this.GSTCode = "";
            // Left null rather than set to a default Date; WriteRecord checks for this.
            this.TransactionDate = null;
            this.InvoiceNumber = "";
            this.Name = "";
            this.Rate = 0;
            this.SaleAmount = 0;
            this.PurchaseAmount = 0;
            this.TaxCollected = 0;
            this.TaxPaid = 0;
        }

        /// <summary>
        /// Builds a row from the current FILL_DATAROWS_SQL record. The ordinals must match that
        /// query's column list, and ordinal 0 (SeqNum) is not read.
        /// </summary>
        public MonthEndGSTDataRow(SqlDataReader rs, Dictionary<int, StoreDisplay> inStoresDct, bool inCombineStores)
        {
            // Turns the raw store code into its long caption using the shared stores dictionary
            // and the same combine-stores flag given to the queries.
            this.StoreCaptionLong = StoreResolver.ResolveDisplayStore(rs.GetString(1), inStoresDct, inCombineStores).StoreCaptionLong;
            this.GSTCode = rs.GetString(10);
            // Trans_Date is stored as text in the scratch table, so it is parsed back into a Date
            // here.
            this.TransactionDate = Date.DateFromString(rs.GetString(3));
            this.InvoiceNumber = rs.GetString(2);
            this.Name = rs.GetString(4);
            this.Rate = rs.GetDouble(5);
            this.SaleAmount = rs.GetDouble(6);
            this.PurchaseAmount = rs.GetDouble(7);
            this.TaxCollected = rs.GetDouble(8);
            this.TaxPaid = rs.GetDouble(9);
        }

        /// <summary>
        /// Runs the whole pipeline on one command: create the scratch tables, load AP, bank, order
        /// and payroll rows, fold TAXPD amounts in, tag and sort, total by GST code, read the grid
        /// rows, then build the summary for the country. DateRange bounds are inclusive. A null or
        /// empty Stores list means no store filter for the queries that carry ^Store. Later steps
        /// read what earlier ones wrote, so the blocks below depend on their order.
        /// </summary>
        public static MonthEndGSTReturnData Get(ValueRange<Date> DateRange, List<int> Stores, bool CombineStores)
        {
            MonthEndGSTReturnData ret = new MonthEndGSTReturnData();
            List<MonthEndGSTDataRow> dataRows = new List<MonthEndGSTDataRow>();
            // Fetched once and reused for every row's store caption.
            Dictionary<int, StoreDisplay> storeCaptionDisplayDct = StoreResolver.GetStoresDct();

            // Selects the Canadian path in three places: the fold-in exclusion list, the order
            // query and the summary type.
            bool IsCanada = DbLogon.SystemConfiguration.CommonSettings.CountryCode.Equals(Country.Canada);

            // Table 1 receives non-TAXPD rows and the final grid data; table 2 receives TAXPD rows
            // only. CleanUp drops both.
            string tableName1 =  SqlHelper.CreateTempTableName("BAS1", true);
            string tableName2 =  SqlHelper.CreateTempTableName("BAS2", true);

            try
            {
                // One command object is reused for every step. This is why Parameters is cleared
                // between steps, since each step adds @A1, @P1 and @P2 again under the same names.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    /******************************************************************/
                    /** Start By Creating the temporary tables.                       */
                    /******************************************************************/
                    cmd.CommandText = CREATE_SQL;
                    // CREATE_SQL's only placeholder is ^T, so the same text yields both tables.
                    cmd.CommandText = cmd.CommandText.Replace("^T", tableName1);
                    SqlHelper.ExecuteNonQuery(cmd);

                    cmd.CommandText = CREATE_SQL;
                    cmd.CommandText = cmd.CommandText.Replace("^T", tableName2);
                    SqlHelper.ExecuteNonQuery(cmd);

                    /*********************************************************************/
                    /** Process The AP Invoices (EXCLUDE TAXPD CODE FOR THIS INVOICE)   **/
                    /*********************************************************************/
                    cmd.CommandText = AP_SQL_QUERY1;
                    cmd.CommandText = cmd.CommandText.Replace("^T1", tableName1);
                    // @A1 is the combine-stores flag passed to dbo.GetStore; @P1 and @P2 are the
                    // inclusive date bounds.
                    SqlHelper.AddWithValue(cmd, "@A1", CombineStores);
                    SqlHelper.AddWithValue(cmd, "@P1", DateRange.From);
                    SqlHelper.AddWithValue(cmd, "@P2", DateRange.To);

                    // With a non-empty store list, the ^Store placeholder becomes a Store_Loc
                    // filter bound to @Stores. Otherwise it is removed and all stores are
                    // included. The same choice repeats for every query that carries ^Store.
                    if (Stores != null && Stores.Count > 0)
                    {
                        cmd.CommandText = cmd.CommandText.Replace("^Store", " AND Store_Loc in @Stores");
                        SqlHelper.InlineAddCommaDelimitedList(cmd, "@Stores", Stores);
                    }
                    else
                    {
                        cmd.CommandText = cmd.CommandText.Replace("^Store", "");
                    }

                    SqlHelper.ExecuteNonQuery(cmd);
                    // Cleared so the next step can add its own parameters under the same names.
                    cmd.Parameters.Clear();

                    /**********************************************************************************/
                    /** Process The AP Invoices FORCE ONLY TAXPD                                     **/
                    /**********************************************************************************/
                    cmd.CommandText = AP_SQL_QUERY2;
                    cmd.CommandText = cmd.CommandText.Replace("^T2", tableName2);
                    SqlHelper.AddWithValue(cmd, "@A1", CombineStores);
                    SqlHelper.AddWithValue(cmd, "@P1", DateRange.From);
                    SqlHelper.AddWithValue(cmd, "@P2", DateRange.To);

                    if (Stores != null && Stores.Count > 0)
                    {
                        cmd.CommandText = cmd.CommandText.Replace("^Store", " AND Store_Loc in @Stores");
                        SqlHelper.InlineAddCommaDelimitedList(cmd, "@Stores", Stores);
                    }
                    else
                    {
                        cmd.CommandText = cmd.CommandText.Replace("^Store", "");
                    }

                    SqlHelper.ExecuteNonQuery(cmd);
                    cmd.Parameters.Clear();

                    /**********************************************************************************/
                    /** Copy The TAXPD Amount To Source Tab. And Update GST Calc And Tax Rates       **/
                    /**********************************************************************************/
                    cmd.CommandText = AP_SQL_QUERY3;
                    cmd.CommandText = cmd.CommandText.Replace("^T1", tableName1);
                    cmd.CommandText = cmd.CommandText.Replace("^T2", tableName2);
                    // The fold-in skips table-1 rows coded 'NT', 'FRE' or 'CAP', plus 'GNR'
                    // outside Canada; those rows keep TaxPaid 0 and Rate 0. The text is appended
                    // after the existing WHERE condition, so it begins with AND.
                    if (IsCanada)
                    {
                        cmd.CommandText = cmd.CommandText + " AND A.GSTCode Not In('NT', 'FRE', 'CAP')";
                    }
                    else
                    {
                        cmd.CommandText = cmd.CommandText + " AND A.GSTCode Not In ('NT','FRE','CAP','GNR')";
                    }
                    SqlHelper.ExecuteNonQuery(cmd);

                    /**********************************************************************************/
                    /** Process The Bank Chargers (EXCLUDE TAXPD CODE FOR THIS INVOICE)              **/
                    /**********************************************************************************/
                    foreach (CheckingAccount CheckingAccount in CheckingAccount.GetCheckingAccountCodes(true))
                    {
                        // Each checking account has its own check table, so the four bank queries
                        // run once per account, and all of them write into the same two scratch
                        // tables.
                        cmd.Parameters.Clear();
                        cmd.CommandText = BANK_CHARGE_QUERY1;
                        cmd.CommandText = cmd.CommandText.Replace("^T1", tableName1);
                        SqlHelper.AddWithValue(cmd, "@A1", CombineStores);
                        SqlHelper.AddWithValue(cmd, "@P1", DateRange.From);
                        SqlHelper.AddWithValue(cmd, "@P2", DateRange.To);
                        // A table name cannot be a SQL parameter, so the account's check table is
                        // substituted into the text. @P7 carries the account code used in the
                        // Journal join.
                        cmd.CommandText = cmd.CommandText.Replace("@C", CheckingAccount.CheckTableName);
                        SqlHelper.AddWithValue(cmd, "@P7", CheckingAccount.ActCode);

                        if (Stores != null && Stores.Count > 0)
                        {
                            cmd.CommandText = cmd.CommandText.Replace("^Store", " AND Store_Loc in @Stores");
                            SqlHelper.InlineAddCommaDelimitedList(cmd, "@Stores", Stores);
                        }
                        else
                        {
                            cmd.CommandText = cmd.CommandText.Replace("^Store", "");
                        }

                        SqlHelper.ExecuteNonQuery(cmd);

                        /**********************************************************************************/
                        /** Process The Bank Chargers FORCE ONLY TAXPD                                   **/
                        /**********************************************************************************/
                        cmd.Parameters.Clear();
                        cmd.CommandText = BANK_CHARGE_QUERY2;
                        cmd.CommandText = cmd.CommandText.Replace("^T2", tableName2);
                        SqlHelper.AddWithValue(cmd, "@A1", CombineStores);
                        SqlHelper.AddWithValue(cmd, "@P1", DateRange.From);
                        SqlHelper.AddWithValue(cmd, "@P2", DateRange.To);
                        cmd.CommandText = cmd.CommandText.Replace("@C", CheckingAccount.CheckTableName);
                        SqlHelper.AddWithValue(cmd, "@P7", CheckingAccount.ActCode);

                        if (Stores != null && Stores.Count > 0)
                        {
                            cmd.CommandText = cmd.CommandText.Replace("^Store", " AND Store_Loc in @Stores");
                            SqlHelper.InlineAddCommaDelimitedList(cmd, "@Stores", Stores);
                        }
                        else
                        {
                            cmd.CommandText = cmd.CommandText.Replace("^Store", "");
                        }

                        SqlHelper.ExecuteNonQuery(cmd);

                        cmd.Parameters.Clear();
                        // Deposit rows for this account go into table 1 under Source 'DP'.
                        cmd.CommandText = BANK_CHARGE_QUERY3;
                        cmd.CommandText = cmd.CommandText.Replace("^T1", tableName1);
                        SqlHelper.AddWithValue(cmd, "@A1", CombineStores);
                        SqlHelper.AddWithValue(cmd, "@P1", DateRange.From);
                        SqlHelper.AddWithValue(cmd, "@P2", DateRange.To);
                        cmd.CommandText = cmd.CommandText.Replace("@C", CheckingAccount.CheckTableName);
                        SqlHelper.AddWithValue(cmd, "@P7", CheckingAccount.ActCode);

                        if (Stores != null && Stores.Count > 0)
                        {
                            cmd.CommandText = cmd.CommandText.Replace("^Store", " AND Store_Loc in @Stores");
                            SqlHelper.InlineAddCommaDelimitedList(cmd, "@Stores", Stores);
                        }
                        else
                        {
                            cmd.CommandText = cmd.CommandText.Replace("^Store", "");
                        }

                        SqlHelper.ExecuteNonQuery(cmd);

                        /**********************************************************************************/
                        /** Process The Deposits FORCE ONLY TAXPD                                        **/
                        /**********************************************************************************/
                        cmd.Parameters.Clear();
                        // TAXPD deposit rows for this account go into table 2.
                        cmd.CommandText = BANK_CHARGE_QUERY4;
                        cmd.CommandText = cmd.CommandText.Replace("^T2", tableName2);
                        SqlHelper.AddWithValue(cmd, "@A1", CombineStores);
                        SqlHelper.AddWithValue(cmd, "@P1", DateRange.From);
                        SqlHelper.AddWithValue(cmd, "@P2", DateRange.To);
                        cmd.CommandText = cmd.CommandText.Replace("@C", CheckingAccount.CheckTableName);
                        SqlHelper.AddWithValue(cmd, "@P7", CheckingAccount.ActCode);

                        if (Stores != null && Stores.Count > 0)
                        {
                            cmd.CommandText = cmd.CommandText.Replace("^Store", " AND Store_Loc in @Stores");
                            SqlHelper.InlineAddCommaDelimitedList(cmd, "@Stores", Stores);
                        }
                        else
                        {
                            cmd.CommandText = cmd.CommandText.Replace("^Store", "");
                        }

                        SqlHelper.ExecuteNonQuery(cmd);
                    }

                    /**********************************************************************************/
                    /** Copy The TAXPD Amount To Source Tab. And Update GST Calc And Tax Rates       **/
                    /**********************************************************************************/
                    cmd.Parameters.Clear();
                    // Runs after the loop, so one update folds in bank-charge tax for every
                    // account at once. It needs no parameters, only the two table names.
                    cmd.CommandText = BANK_CHARGE_QUERY5;
                    cmd.CommandText = cmd.CommandText.Replace("^T1", tableName1);
                    cmd.CommandText = cmd.CommandText.Replace("^T2", tableName2);
                    SqlHelper.ExecuteNonQuery(cmd);

                    cmd.Parameters.Clear();
                    // Same fold-in for deposit rows (Source 'DP').
                    cmd.CommandText = BANK_CHARGE_QUERY6;
                    cmd.CommandText = cmd.CommandText.Replace("^T1", tableName1);
                    cmd.CommandText = cmd.CommandText.Replace("^T2", tableName2);
                    SqlHelper.ExecuteNonQuery(cmd);

                    /**********************************************************************************/
                    /** Process Customer Order Sales                                                 **/
                    /**********************************************************************************/
                    if (IsCanada)
                    {
                        // Order sales have no TAXPD pass or fold-in: SalesTax goes straight into
                        // TaxCollected and TaxPaid stays 0.
                        cmd.Parameters.Clear();
                        cmd.CommandText = ORDERS_QUERY_IF_CANADA;
                        cmd.CommandText = cmd.CommandText.Replace("^T1", tableName1);
                        SqlHelper.AddWithValue(cmd, "@A1", CombineStores);
                        SqlHelper.AddWithValue(cmd, "@P1", DateRange.From);
                        SqlHelper.AddWithValue(cmd, "@P2", DateRange.To);
                        SqlHelper.ExecuteNonQuery(cmd);
                    }
                    else
                    { 
                        cmd.Parameters.Clear();
                        // Same parameters as the Canadian query; only the Sale_Amt expression
                        // differs.
                        cmd.CommandText = ORDERS_QUERY_ELSE;
                        cmd.CommandText = cmd.CommandText.Replace("^T1", tableName1);
                        SqlHelper.AddWithValue(cmd, "@A1", CombineStores);
                        SqlHelper.AddWithValue(cmd, "@P1", DateRange.From);
                        SqlHelper.AddWithValue(cmd, "@P2", DateRange.To);
                        SqlHelper.ExecuteNonQuery(cmd);
                    }

                    /**********************************************************************************/
                    /** Process Payroll (EXCLUDE TAXPD CODE FOR THIS INVOICE)                        **/
                    /**********************************************************************************/
                    cmd.Parameters.Clear();
                    // Payroll follows the same three steps as AP: non-TAXPD rows into table 1,
                    // TAXPD rows into table 2, then the fold-in.
                    cmd.CommandText = PAYROLL_QUERY1;
                    cmd.CommandText = cmd.CommandText.Replace("^T1", tableName1);
                    SqlHelper.AddWithValue(cmd, "@A1", CombineStores);
                    SqlHelper.AddWithValue(cmd, "@P1", DateRange.From);
                    SqlHelper.AddWithValue(cmd, "@P2", DateRange.To);

                    if (Stores != null && Stores.Count > 0)
                    {
                        cmd.CommandText = cmd.CommandText.Replace("^Store", " AND Store_Loc in @Stores");
                        SqlHelper.InlineAddCommaDelimitedList(cmd, "@Stores", Stores);
                    }
                    else
                    {
                        cmd.CommandText = cmd.CommandText.Replace("^Store", "");
                    }

                    SqlHelper.ExecuteNonQuery(cmd);

                    /*****************************************************************************************/
                    /** Process Payroll  FORCE ONLY TAXPD                                                   **/
                    /*****************************************************************************************/
                    cmd.Parameters.Clear();
                    cmd.CommandText = PAYROLL_QUERY2;
                    cmd.CommandText = cmd.CommandText.Replace("^T2", tableName2);
                    SqlHelper.AddWithValue(cmd, "@A1", CombineStores);
                    SqlHelper.AddWithValue(cmd, "@P1", DateRange.From);
                    SqlHelper.AddWithValue(cmd, "@P2", DateRange.To);

                    if (Stores != null && Stores.Count > 0)
                    {
                        cmd.CommandText = cmd.CommandText.Replace("^Store", " AND Store_Loc in @Stores");
                        SqlHelper.InlineAddCommaDelimitedList(cmd, "@Stores", Stores);
                    }
                    else
                    {
                        cmd.CommandText = cmd.CommandText.Replace("^Store", "");
                    }

                    SqlHelper.ExecuteNonQuery(cmd);

                    /*********************************************************************************/
                    /** Copy The TAXPD Amount To Source Tab. And Update GST Calc And Tax Rates      **/
                    /*********************************************************************************/
                    cmd.Parameters.Clear();
                    cmd.CommandText = PAYROLL_QUERY3;
                    cmd.CommandText = cmd.CommandText.Replace("^T1", tableName1);
                    cmd.CommandText = cmd.CommandText.Replace("^T2", tableName2);
                    SqlHelper.ExecuteNonQuery(cmd);

                    /*******************************************************************************************/
                    /** Add Changed Record Indicator To Invoice Number, Sub Into Table For Future Extraction  **/
                    /** TRANSFORM Transactions                                                                **/
                    /******************************************************************************************/
                    cmd.Parameters.Clear();
                    // Must run after all fold-ins, because they match on the unprefixed Inv_Num.
                    cmd.CommandText = TRANSFORM_QUERY1;
                    cmd.CommandText = cmd.CommandText.Replace("^T1", tableName1);
                    SqlHelper.ExecuteNonQuery(cmd);

                    /*******************************************************************************************/
                    /** Add The Sort Field                                                                    **/
                    /******************************************************************************************/
                    cmd.CommandText = TRANSFORM_QUERY2;
                    // Runs as its own command before TRANSFORM_QUERY3 and FILL_DATAROWS_SQL, both
                    // of which refer to SortOrder.
                    cmd.CommandText = cmd.CommandText.Replace("^T1", tableName1);
                    SqlHelper.ExecuteNonQuery(cmd);

                    /*******************************************************************************************/
                    /** Update The Sort Field                                                                 **/
                    /******************************************************************************************/
                    cmd.CommandText = TRANSFORM_QUERY3;
                    // Parameters were cleared before the prefix step and none have been added
                    // since, so this command and the summary query run without parameters.
                    cmd.CommandText = cmd.CommandText.Replace("^T1", tableName1);
                    SqlHelper.ExecuteNonQuery(cmd);

                    /**********************************************************************************/
                    /** Update The Taxes To include All Sales Tax Summary Information            **/
                    /**********************************************************************************/
                    Dictionary<string, GSTSummaryInfo> dctSalesTaxSummaryInfo = new Dictionary<string, GSTSummaryInfo>();
                    cmd.CommandText = TRANSFORM_QUERY4;
                    cmd.CommandText = cmd.CommandText.Replace("^T1", tableName1);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Dictionary.Add throws on a repeated key; GROUP BY GSTCode returns
                            // each code once, so each code gets one entry.
                            dctSalesTaxSummaryInfo.Add(rs.GetString(0), new GSTSummaryInfo(rs));
                        }
                    }

                    /**********************************************************************************/
                    /** Fill In The Datarow Values So The User Can View The Information In The Grid  **/
                    /**********************************************************************************/
                    cmd.Parameters.Clear();
                    cmd.CommandText = FILL_DATAROWS_SQL;
                    cmd.CommandText = cmd.CommandText.Replace("^T1", tableName1);

                    // Each record becomes one grid row, in the order set by FILL_DATAROWS_SQL.
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            dataRows.Add(new MonthEndGSTDataRow(rs, storeCaptionDisplayDct, CombineStores));
                        }
                    }

                    // Grid rows are set for every country; only the summary object differs.
                    ret.MonthEndGSTDataRows = dataRows;
                    if (IsCanada)
                    {
                        // The Canadian summary is built only when a 'GST' total exists; without
                        // one, CanadaGSTSummary is not assigned here.
                        if (dctSalesTaxSummaryInfo.ContainsKey("GST"))
                        {
                            CanadaGSTSummary CanadaGSTSummary = new CanadaGSTSummary();
                            GSTSummaryInfo DaInfo = dctSalesTaxSummaryInfo["GST"];

                            CanadaGSTSummary.C101 = DaInfo.TotalSales;
                            CanadaGSTSummary.C103 = DaInfo.TaxCollected;
                            // C105 repeats C103, C108 repeats C106, and C109 is their difference:
                            // TaxCollected 500 and TaxPaid 300 give C109 200.
                            CanadaGSTSummary.C105 = CanadaGSTSummary.C103;
                            CanadaGSTSummary.C106 = DaInfo.TaxPaid;
                            CanadaGSTSummary.C108 = CanadaGSTSummary.C106;
                            CanadaGSTSummary.C109 = CanadaGSTSummary.C105 - CanadaGSTSummary.C108;
                            ret.CanadaGSTSummary = CanadaGSTSummary;
                        }
                    }
                    else
                    {
                        // Created before any lookup, so outside Canada OtherGSTSummary is set even
                        // when none of the three codes appear. Boxes not filled below keep
                        // whatever the new object holds.
                        OtherGSTSummary OtherGSTSummary = new OtherGSTSummary();

                        // This block must come first: the CAP block reads G9, G11 and G20, which
                        // are set here.
                        if (dctSalesTaxSummaryInfo.ContainsKey("GST"))
                        {
                            GSTSummaryInfo DaInfo = dctSalesTaxSummaryInfo["GST"];
                            OtherGSTSummary.G1 = DaInfo.TotalSales;
                            OtherGSTSummary.G11 = DaInfo.PurchaseAmount;
                            // G7 is not assigned in this method, so G8 is G1 plus whatever G7
                            // holds on the new object.
                            OtherGSTSummary.G8 = OtherGSTSummary.G1 + OtherGSTSummary.G7;
                            OtherGSTSummary.G9 = DaInfo.TaxCollected;
                            OtherGSTSummary.G20 = DaInfo.TaxPaid;
                        }
                        if (dctSalesTaxSummaryInfo.ContainsKey("CAP"))
                        {
                            GSTSummaryInfo DaInfo = dctSalesTaxSummaryInfo["CAP"];
                            OtherGSTSummary.G10 = DaInfo.PurchaseAmount;
                            // G18 is not assigned here either. With G10 1000, G11 4000 and G18 at
                            // 0, G19 is 5000.
                            OtherGSTSummary.G19 = OtherGSTSummary.G10 + OtherGSTSummary.G11 + OtherGSTSummary.G18;
                            // TGST is computed only when a 'CAP' total exists, using G9 and G20
                            // from the GST block; G9 1500 and G20 400 give 1100.
                            OtherGSTSummary.TGST = OtherGSTSummary.G9 - OtherGSTSummary.G20;
                        }

                        if (dctSalesTaxSummaryInfo.ContainsKey("ITS"))
                        {
                            GSTSummaryInfo DaInfo = dctSalesTaxSummaryInfo["ITS"];
                            OtherGSTSummary.G4 = DaInfo.PurchaseAmount;
                            // G5 receives the same 'ITS' purchase amount as G4.
                            OtherGSTSummary.G5 = OtherGSTSummary.G4;
                        }

                        ret.OtherGSTSummary = OtherGSTSummary;
                    }

                    cmd.Parameters.Clear();
                    // Reached only when every step succeeded; the catch block drops the same
                    // tables after a failure.
                    CleanUp(tableName1, tableName2);
                }
            }
            catch (Exception ex)
            {
                // A failure in any step above discards partial rows and summaries and returns a
                // new, empty result object; the scratch tables are still dropped.
                ret = new MonthEndGSTReturnData();
                CleanUp(tableName1, tableName2);
            }

            return ret;
        }

        /// <summary>
        /// Drops both scratch tables using its own command from DbLogon. Get calls it on both the
        /// success path and the failure path.
        /// </summary>
        private static void CleanUp(string  table1,string table2)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            { 
                // The placeholder is replaced after assignment, as in Get, so the table name
                // appears as plain text in the statement.
                cmd.CommandText = "Drop Table ^T1";
                cmd.CommandText = cmd.CommandText.Replace("^T1", table1);
                SqlHelper.ExecuteNonQuery(cmd);

                cmd.CommandText = "Drop Table ^T2";
                cmd.CommandText = cmd.CommandText.Replace("^T2", table2);
                SqlHelper.ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// Writes one CSV record: each field is added as a column in a fixed order, then WriteRec
        /// is called once. Amounts and the rate are passed as doubles.
        /// </summary>
        public void WriteRecord(CSVOutputClass inCSV, ICSVWriter inWriter)
        {
            inCSV.AddColumn("SC", this.StoreCaptionLong);
            // The header text is 'GCTCode' as written; anything reading this CSV by column name
            // depends on it.
            inCSV.AddColumn("GCTCode", this.GSTCode);

            // A null date is written as an empty column instead of calling ToString on null.
            if (this.TransactionDate == null)
            {
                inCSV.AddColumn("Trans_Date", "");
            }
            else
            {
                inCSV.AddColumn("Trans_Date", this.TransactionDate.ToString());
            }

            inCSV.AddColumn("Inv_Num", this.InvoiceNumber);
            inCSV.AddColumn("Name", this.Name);
            inCSV.AddColumn("Rate", this.Rate);
            inCSV.AddColumn("Sale_Amt", this.SaleAmount);
            inCSV.AddColumn("Pur_Amt", this.PurchaseAmount);
            inCSV.AddColumn("TaxCollected", this.TaxCollected);
            inCSV.AddColumn("TaxPaid", this.TaxPaid);
            inCSV.WriteRec();
        }
    }
}
