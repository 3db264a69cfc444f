/*
 * Lists order lines that count as work in progress at month end: one record per CustLine row,
 * valued at gross cost times quantity rounded to cents. BASE_QUERY only joins the order header,
 * billing group and lines. Every WIP condition (order type, ticket and delivery dates, voided
 * flag, material or percent-billed type) and the @Date value come from
 * MonthEndWIPReportFind.ApplyFilters through BuildFilter. Query runs the statement only when that
 * filter is active and builds each record from the reader by column position; WriteRecord writes
 * it as one CSV line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.Accounting.MonthEnd {
    [JsonObject]
    public class MonthEndWIPReport : ICSVWriter {
        [JsonProperty]
        public string Store  { get; private set; }
        [JsonProperty]
        public string OrderNumber  { get; private set; }
        [JsonProperty]
        public short LineNumber  { get; private set; }
        [JsonProperty]
        public string SoldTo  { get; private set; }
        [JsonProperty]
        public string BillingGroupDescription  { get; private set; }
        [JsonProperty]
        public string JobNumber  { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date OrderDate  { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date EstimatedDeliveryDate  { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DeliveryTicketDate  { get; private set; }
        [JsonProperty]
        public string ProductCode  { get; private set; }
        [JsonProperty]
        public string RollItemNumber  { get; private set; }
        [JsonProperty]
        public int ItemSeqNum  { get; private set; }
        [JsonProperty]
        public double Amount  { get; private set; }
        /// <summary>
        /// LineStatus and LineStyle are read from each row but are neither serialized nor written
        /// to the CSV.
        /// </summary>
        [JsonIgnore]
        public string LineStatus  { get; private set; }
        [JsonIgnore]
        public string LineStyle  { get; private set; }
        [JsonIgnore]
        public string Salesperson1  { get; private set; }

        /// <summary>
        /// Used by JSON deserialization and chained from the reader constructor, giving every text
        /// field an empty default and every date null.
        /// </summary>
        [JsonConstructor]
        private MonthEndWIPReport() {
            Store = "";
            OrderNumber = "";
            LineNumber = 0;
            SoldTo = "";
            BillingGroupDescription = "";
            JobNumber = "";
            OrderDate = null;
            EstimatedDeliveryDate = null;
            DeliveryTicketDate = null;
            ProductCode = "";
            RollItemNumber = "";
            ItemSeqNum = 0;
            Amount = 0.0;
            LineStatus = "";
            LineStyle = "";
            Salesperson1 = "";
        }

        /// <summary>
        /// Column indexes follow the select order in BASE_QUERY. Column 2 must come back as a
        /// smallint for GetInt16 and column 12 as a double for GetDouble, or the read throws.
        /// </summary>
        private MonthEndWIPReport(SqlDataReader rs, Dictionary<int, StoreDisplay> storeDct, bool combineStores) : this() {
            // Stores the long caption of the resolved, possibly combined, store; WriteRecord turns
            // it back into a store code.
            Store = StoreResolver.ResolveDisplayStore(rs.GetInt32(0), storeDct, combineStores).StoreCaptionLong;
            OrderNumber = rs.GetString(1).EvalStringIgnoreTab();
            LineNumber = rs.GetInt16(2);
            SoldTo = rs.GetString(3).EvalStringIgnoreTab();
            BillingGroupDescription = rs.GetString(4).EvalStringIgnoreTab();
            JobNumber = rs.GetString(5).EvalStringIgnoreTab();
            OrderDate = Date.DateFromString(rs.GetString(6));
            EstimatedDeliveryDate = Date.DateFromString(rs.GetString(7));
            DeliveryTicketDate = Date.DateFromString(rs.GetString(8));
            ProductCode = rs.GetString(9).EvalStringIgnoreTab();
            RollItemNumber = rs.GetString(10).EvalStringIgnoreTab();
            ItemSeqNum = rs.GetInt32(11);
            Amount = rs.GetDouble(12);
            LineStatus = rs.GetString(13).EvalStringIgnoreTab();
            LineStyle = rs.GetString(14).EvalStringIgnoreTab();
            Salesperson1 = rs.GetString(15).EvalStringIgnoreTab();
        }

        /// <summary>
        /// WHERE 1=1 leaves the clause open so ApplyFilters can append each condition with AND.
        /// Amount is Round(Grs_Cost*Qty, 2); for example, 12.345 x 4 gives 49.38. The left joins
        /// keep orders that have no billing group, and COALESCE gives them an empty description.
        /// </summary>
        private static string BASE_QUERY = "Select A.[Store],A.[Inv_Num],D.[Line_Num],A.[Cust_Name],COALESCE(C.[Description],''),A.[JobNumber],A.[Inv_Date],A.[Prom_Date],D.[DelTktDate], D.[Pr_Code],D.[Roll_Item_Num],D.[ItemSeqNum],Round(D.[Grs_Cost]*D.[Qty],2),D.[Status],D.[Style], A.[Salesman1] From dbo.[Header] A With(NOLOCK) Left Outer Join dbo.[GroupDetail] B with (NOLOCK) On A.[SeqNum] = B.[HeaderSeqNum] Left Outer Join dbo.[GroupHead] C With (NOLOCK) On B.[GroupHeadSeqNum] = C.[SeqNum] Join dbo.[CustLine] D With (NOLOCK) On A.[Inv_Num] = D.[Inv_Num] WHERE 1=1 ";

        /// <summary>
        /// Returns null when the filter is inactive or any exception is thrown. An empty list means
        /// the query ran but no line matched.
        /// </summary>
        public static List<MonthEndWIPReport> Query(MonthEndWIPReportFind inFind) {
            List<MonthEndWIPReport> results = null;

            try {
                // The reader is closed before the command is disposed, since the reader's using
                // block sits inside the command's.
                using( SqlCommand sqlCommand = DbLogon.SqlCommand ) {
                    inFind.SqlCommand = sqlCommand;
                    inFind.SqlCommand.CommandText = BASE_QUERY;
                    inFind.BuildFilter();
                    if( inFind.FilterActive ) {
                        results = new List<MonthEndWIPReport>();
                        using( SqlDataReader rs = inFind.SqlCommand.ExecuteReader() ) {
                            // Fetched once per query, not per row.
                            Dictionary<int, StoreDisplay> storeDct = StoreResolver.GetStoresDct();
                            while( rs.Read() ) {
                                results.Add(new MonthEndWIPReport(rs, storeDct, inFind.CombineStores));
                            }
                        }
                    }
                }
            } catch( Exception ) {
                results = null;
            }
            return results;
        }

        /// <summary>
        /// Write line-value record for CSV output
        /// </summary>
        /// <param name="CSVOutput">CSV file</param>
        /// <param name="inWriter">Future use [null for now]</param>
        public void WriteRecord(CSVOutputClass CSVOutput, ICSVWriter inWriter) {
            // The order of these calls fixes the CSV columns. ItemSeqNum is written but LineNumber
            // is not.
            CSVOutput.AddColumn("Store", StoreResolver.GetCSVStoreCodeFromResolvedString(Store));
            CSVOutput.AddColumn("Invoice Num", OrderNumber);
            CSVOutput.AddColumn("Sold To", SoldTo);
            CSVOutput.AddColumn("Bill Group", BillingGroupDescription);
            CSVOutput.AddColumn("(User Defined)", JobNumber);
            CSVOutput.AddDateColumn("Order Date", OrderDate);
            CSVOutput.AddDateColumn("Est Del Date", EstimatedDeliveryDate);
            CSVOutput.AddDateColumn("Del. Ticket Date", DeliveryTicketDate);
            CSVOutput.AddColumn("PC", ProductCode);
            CSVOutput.AddColumn("RollItemNum", RollItemNumber);
            CSVOutput.AddColumn("Item SeqNum", ItemSeqNum);
            CSVOutput.AddColumn("Amount", Amount);
            CSVOutput.AddColumn("Salesman1", Salesperson1);
            CSVOutput.WriteRec();
        }
    }
}
