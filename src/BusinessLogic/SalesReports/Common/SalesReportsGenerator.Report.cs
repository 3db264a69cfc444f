/*
 * Loads the data for five sales reports. The constructor picks one loader from Parameters.Report,
 * and each loader sets a fixed query text, hands the command to Parameters.BuildSql and turns
 * every reader row into a row object in that report's own list. Every query text ends in "Where ",
 * so none is a complete statement until BuildSql has added to it. Only the list for the chosen
 * report is filled; the other lists stay null. The profit report first swaps table names into its
 * text, choosing header table and profit view from Parameters.ReportType.
 */
using Zenlavo.BusinessLogic.SalesReports.OpenOrdersReport;
using Zenlavo.BusinessLogic.SalesReports.OrdersQuotesProfitReport;
using Zenlavo.BusinessLogic.SalesReports.QuoteReport;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.SalesReports.Common
{
    public class SalesReportsGenerator
    {
        /// <summary>
        /// Read by every loader for BuildSql, and by the profit loader for ReportType.
        /// </summary>
        public SalesReportsParameters Parameters { get; set; }

        public List<SalesReportsDataRow> ReportDataRows { get; set; }
        /// <summary>
        /// An instance field built from static parts that are already set when it is initialized;
        /// Top 100 caps the sales report at 100 rows, and the column order fixes the ordinals that
        /// SalesReportsDataRow reads.
        /// </summary>
        private string BASE_QUERY = "Select Top 100 " + HEADER_COLUMNS + "," + JOBCOST_COLUMNS + "," + LINE_COLUMNS + "," + INV_COLUMNS + BASE_FROM;

        public List<OpenOrdersHeaderRow> OpenOrdersHeaders { get; set; }
        /// <summary>
        /// The sixth column is the paid percentage, Tot_Pay / Grand_Inv_Total * 100, with 1 as
        /// divisor when the total is 0: paid 250 of 1000 gives 25, and paid 50 of 0 gives 5000.
        /// Distinct collapses the copies of a header that the line join produces.
        /// </summary>
        private static string OPEN_ORDER_HEADER_QUERY = "Select Distinct A.[Inv_Num],A.[Cust_Name],A.[Grand_Inv_Total],A.[Tot_Pay],A.[Balance],(A.[Tot_Pay]/Case When A.[Grand_Inv_Total] = 0 Then 1 Else A.[Grand_Inv_Total] End)*100,A.[Inv_Date],A.[Store] From dbo.[Header] A Left Outer Join dbo.[Custline] C on A.[Inv_Num] = C.[Inv_Num] Where ";

        public List<OpenOrdersLineRow> OpenOrdersLines { get; set; }
        /// <summary>
        /// Uses an inner join, so only headers that have at least one Custline row appear.
        /// </summary>
        private static string OPEN_ORDER_LINE_QUERY = "Select C.[Line_Num],C.[Pr_Code],C.[Status],A.[Salesman1],C.[Style],C.[Color],C.[Qty],C.[Units],C.[Supplier],C.[InstallDate],A.[Inv_Num] From dbo.[Header] A Join dbo.[Custline] C on A.[Inv_Num] = C.[Inv_Num] Where ";

        public List<QuoteReportHeaderRow> QuoteReportHeaders { get; set; }
        /// <summary>
        /// Reads from Estimate; the lookup descriptions are left-joined and coalesced to '', so a
        /// quote without an ad source, contract, order or service type still returns a row.
        /// </summary>
        private static string QUOTE_REPORT_HEADER_QUERY = "Select A.[Inv_Num],A.[Cust_Name],(dbo.D1(A.[Del_Date]) - dbo.D1(A.[Inv_Date])), Coalesce(AdS.[Source],''), Coalesce(CT.[Description],''), Coalesce(OT.[Description],''), Coalesce(ST.[Description],''), A.[Store], A.[Salesman1], A.[Salesman2], A.[OrigQuoteNum] From dbo.[Estimate] A Left Outer Join Adsource AdS on A.Adsource = Ads.SeqNum Left Outer Join ContractType CT on A.ContractType = CT.SeqNum Left Outer Join OrderType OT on A.OrderType = OT.SeqNum Left Outer Join ServiceType ST on A.ServiceType = ST.SeqNum Where ";

        public List<OrdersQuotesProfitHeaderRow> ProfitReportDataRows { get; set; }
        private static string PROFIT_REPORT_QUERY = "Select A.[Inv_Num],A.[Inv_Date],A.[Cust_Name],A.[Job_Name],A.[Salesman1],A.[Salesman2],A.[Store],A.[Job_Type],A.[JobNumber],  A.[Del_Date],A.[Job_City],A.[Job_State],A.[Job_Zip],A.[Mat_Only],A.[Labor],A.[CC_Tax],A.[MiscTax],A.[MiscCharge],  A.[Grand_Inv_Total],A.[Balance],A.[OrigQuoteNum],A.[SubQuote],  B.[Freight],B.[Overhead],B.[Load],B.[Grs_Cost],B.[Profit],B.[ProfitPercent],Coalesce(C.Referral,0),  Coalesce(D.[MatCharge],0),Coalesce(D.[MatGrsCost],0),Coalesce(D.[InstSvcCharge],0),Coalesce(D.[RegLaborCost],0),Coalesce(D.[ExtraLaborCost],0),   Coalesce(D.[MiscCharge],0),Coalesce(D.[FreightCost],0),Coalesce(D.[Load],0),Coalesce(D.[MiscOverHeadCost],0),Coalesce(D.[UseTax],0),Coalesce(D.[Tot_Sales],0),  Coalesce(D.[SalesTax],0),Coalesce(D.[MiscTax],0),Coalesce(E.[GroupHeadSeqNum],0), Coalesce(F.[Description],''), A.[Inv_Type], A.[CommSplitPerc]  From @HEADER A  Join @PROFITVIEW B On A.[Inv_Num] = B.[Inv_Num]  Left Outer Join dbo.[ProRef] C on A.[Inv_Num] = C.[Inv_Num]  Left Outer Join dbo.[JobCost] D on A.[Inv_Num] = D.[Inv_Num]  Left Outer Join dbo.[GroupDetail] E on A.SeqNum = E.HeaderSeqNum  Left Outer Join dbo.[GroupHead] F on E.[GroupHeadSeqNum] = F.SeqNum  Where ";

        /// <summary>
        /// Builds default parameters and loads the sales report rows without looking at
        /// Parameters.Report.
        /// </summary>
        private SalesReportsGenerator()
        {
            Parameters = new SalesReportsParameters();
            GetDataRows();
        }

        /// <summary>
        /// Runs at most one loader: the one matching Parameters.Report. If Report matches none of
        /// these five values, nothing is loaded and every list stays null.
        /// </summary>
        public SalesReportsGenerator(SalesReportsParameters parameters)
        {
            Parameters = parameters;
            if (Parameters.Report == WhichReport.OpenOrdersHeader)
                GetOpenOrderHeaders();
            if (Parameters.Report == WhichReport.OpenOrdersLine)
                GetOpenOrderLines();
            if (Parameters.Report == WhichReport.OrdersQuotesProfit)
                GetOrdersQuotesProfitRows();
            if (Parameters.Report == WhichReport.QuoteReport)
                GetQuoteReportHeaders();
            if (Parameters.Report == WhichReport.SalesReport)
                GetDataRows();
        }

        /// <summary>
        /// Replaces ReportDataRows with a new list on each call, so calling it again reloads the
        /// rows instead of appending to them; the other loaders follow the same pattern.
        /// </summary>
        public void GetDataRows()
        {
            ReportDataRows = new List<SalesReportsDataRow>();
            // The using block disposes the command once the reader is finished with it.
            using (var cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = BASE_QUERY;
                // Must run after CommandText is set, because the text ends in "Where " and needs
                // the conditions added here.
                Parameters.BuildSql(cmd);
                using (var rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        SalesReportsDataRow row = new SalesReportsDataRow(rs);
                        ReportDataRows.Add(row);
                    }
                }
            }
        }

        public void GetOpenOrderHeaders()
        {
            OpenOrdersHeaders = new List<OpenOrdersHeaderRow>();
            using (var cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = OPEN_ORDER_HEADER_QUERY;
                Parameters.BuildSql(cmd);
                using (var rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        OpenOrdersHeaderRow row = new OpenOrdersHeaderRow(rs);
                        OpenOrdersHeaders.Add(row);
                    }
                }
            }
        }

        public void GetOpenOrderLines()
        {
            OpenOrdersLines = new List<OpenOrdersLineRow>();
            using (var cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = OPEN_ORDER_LINE_QUERY;
                Parameters.BuildSql(cmd);
                using (var rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        OpenOrdersLineRow row = new OpenOrdersLineRow(rs);
                        OpenOrdersLines.Add(row);
                    }
                }
            }
        }

        public void GetQuoteReportHeaders()
        {
            QuoteReportHeaders = new List<QuoteReportHeaderRow>();
            using (var cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = QUOTE_REPORT_HEADER_QUERY;
                Parameters.BuildSql(cmd);
                using (var rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        QuoteReportHeaderRow row = new QuoteReportHeaderRow(rs);
                        QuoteReportHeaders.Add(row);
                    }
                }
            }
        }

        public void GetOrdersQuotesProfitRows()
        {
            ProfitReportDataRows = new List<OrdersQuotesProfitHeaderRow>();
            string query;
            // ReportType.Order reads from Header and OrderProfitView; any other value reads from
            // Estimate and QuoteProfitView.
            if (Parameters.ReportType == ReportType.Order)
            {
                query = PROFIT_REPORT_QUERY.Replace("@HEADER", "dbo.[Header]");
                query = query.Replace("@PROFITVIEW", "dbo.[OrderProfitView]");
            }
            else
            {
                query = PROFIT_REPORT_QUERY.Replace("@HEADER", "dbo.[Estimate]");
                query = query.Replace("@PROFITVIEW", "dbo.[QuoteProfitView]");
            }

            using (var cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = query;
                Parameters.BuildSql(cmd);
                using (var rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        // The row also gets the report type, which the plain reader constructors
                        // of the other row types do not take.
                        OrdersQuotesProfitHeaderRow row = new OrdersQuotesProfitHeaderRow(rs, Parameters.ReportType);
                        ProfitReportDataRows.Add(row);
                    }
                }
            }
        }

        #region Base Query Definitions
        /// <summary>
        /// Ordinals 0 to 33; these columns are not coalesced, so SalesReportsDataRow expects them
        /// to be non-NULL.
        /// </summary>
        private static string HEADER_COLUMNS =
            "A.[Balance],A.[CC_Tax],A.[CommSplitPerc],A.[Control_Num]," +
            "A.[Cust_Addr1],A.[Cust_City],A.[Cust_Name],A.[Cust_State]," +
            "A.[Cust_Zip],A.[CustSeqNum]," +
            "A.[Del_Date],A.[Grand_Inv_Total],A.[InstallStore],A.[Inv_Date]," +
            "A.[Inv_Num],A.[Inv_Type],A.[Job_City],A.[Job_Name],A.[Job_State]," +
            "A.[Job_Type],A.[Job_Zip],A.[JobAddr1],A.[JobNumber],A.[Labor]," +
            "A.[Mat_Only],A.[MeasureDate],A.[MiscCharge],A.[MiscTax]," +
            "A.[Prom_Date],A.[Salesman1],A.[Salesman2],A.[SeqNum],A.[Store]," +
            "A.[Tot_Pay]";
        /// <summary>
        /// Ordinals 34 to 46; JobCost is left-joined, so every column is coalesced to 0 to avoid
        /// DBNull in the reader.
        /// </summary>
        private static string JOBCOST_COLUMNS =
            "Coalesce(B.[ExtraLaborCost],0),Coalesce(B.[FreightCost],0)," +
            "Coalesce(B.[InstSvcCharge],0),Coalesce(B.[Load],0)," +
            "Coalesce(B.[MatCharge],0),Coalesce(B.[MatGrsCost],0)," +
            "Coalesce(B.[MiscCharge],0),Coalesce(B.[MiscOverHeadCost],0)," +
            "Coalesce(B.[MiscTax],0),Coalesce(B.[RegLaborCost],0)," +
            "Coalesce(B.[SalesTax],0),Coalesce(B.[Tot_Sales],0)," +
            "Coalesce(B.[UseTax],0)";
        /// <summary>
        /// Ordinals 47 to 64; Custline is left-joined, so text columns fall back to '' and numbers
        /// to 0.
        /// </summary>
        private static string LINE_COLUMNS =
            "Coalesce(C.[Color],''),Coalesce(C.[Freight],0)," +
            "Coalesce(C.[Grs_Cost],0),Coalesce(C.[InTransit],0)," +
            "Coalesce(C.[ItemSeqNum],0),Coalesce(C.[Line_Num],0)," +
            "Coalesce(C.[Line_Tot],0),Coalesce(C.[Load],0)," +
            "Coalesce(C.[Overhead],0),Coalesce(C.[Pr_Code],'')," +
            "Coalesce(C.[Price],0),Coalesce(C.[Qty],0)," +
            "Coalesce(C.[Roll_Item_Num],'')," +
            "Coalesce(C.[Status],''),Coalesce(C.[Style],'')," +
            "Coalesce(C.[Supplier],'')," +
            "Coalesce(C.[Units],''),Coalesce(C.[Width],0)";
        /// <summary>
        /// Ordinals 65 to 72. For each line, dbo.InvType of the product code decides the source:
        /// 'R' takes the RollInventory row D, anything else takes the ItemInventory row E, and
        /// missing values fall back to ' ' or 0.
        /// </summary>
        private static string INV_COLUMNS =
            "Case When dbo.InvType(C.Pr_Code) = 'R' Then Coalesce(D.[Collection],' ') Else Coalesce(E.[Collection],' ') End as Collection," +
            "Case When dbo.InvType(C.Pr_Code) = 'R' Then Coalesce(D.[Color],' ') Else Coalesce(E.[Color],' ') End as Color," +
            "Case When dbo.InvType(C.Pr_Code) = 'R' Then Coalesce(D.[Grs_Cost],' ') Else Coalesce(E.[Grs_Cost],' ') End as Grs_Cost," +
            "Case When dbo.InvType(C.Pr_Code) = 'R' Then Coalesce(D.[Manf],' ') Else Coalesce(E.[Manf],' ') End as Manufacturer," +
            "Case When dbo.InvType(C.Pr_Code) = 'R' Then Coalesce(D.[PrivCollection],' ') Else Coalesce(E.[PrivCollection],' ') End as PrivCollection," +
            "Case When dbo.InvType(C.Pr_Code) = 'R' Then Coalesce(D.[PrivLabelCo],' ') Else Coalesce(E.[PrivLabelCo],' ') End as PrivLabelCo," +
            "Case When dbo.InvType(C.Pr_Code) = 'R' Then Coalesce(D.[Beg_Length],0) Else Coalesce(E.[Qty_Rcvd],0) End as Qty_Rcvd," +
            "Case When dbo.InvType(C.Pr_Code) = 'R' Then Coalesce(D.[Style],' ') Else Coalesce(E.[Style],' ') End as InvStyle ";
        /// <summary>
        /// All joins are left outer joins, so every header row survives. A header with several
        /// lines repeats once per line, and ItemInventory must match on both item number and
        /// ItemSeqNum.
        /// </summary>
        private static string BASE_FROM =
            "From dbo.[Header] A " +
            "Left Outer Join dbo.[JobCost] B on A.[Inv_Num] = B.[Inv_Num] " +
            "Left Outer Join dbo.[Custline] C on A.[Inv_Num] = C.[Inv_Num] " +
            "Left Outer Join dbo.[RollInventory] D on C.Roll_Item_Num = D.Roll_Num " +
            "Left Outer Join dbo.[ItemInventory] E on C.Roll_Item_Num = E.Item_Num and C.ItemSeqNum = E.SeqNum " +
            "Where ";
        #endregion
    }
}
