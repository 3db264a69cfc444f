/*
 * Builds and runs the SQL Server statements for one section of a month-end inventory balance
 * report, chosen by ReportSelection. ApplyFilters first binds @ReportDate (the last day of
 * ReportDate's month), @ReportSelection and @Blank to the shared SqlCommand. The matching branch
 * then replaces CommandText step by step: SELECT ... INTO statements fill temp tables, and a final
 * SELECT joins them onto roll, item or customer-line rows. Parameters stay on the command between
 * steps, so each statement can use them. Each final query is limited to Stores when that list has
 * entries, and is ordered by store first unless CombineStores is set.
 */
using System.Data.SqlClient;
using System.Collections.Generic;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Model.Find {
    /// <summary>
    /// Holds the report settings; ApplyFilters uses ReportDate on every call and ReportSelection to
    /// choose which statements run.
    /// </summary>
    public class MonthEndInventoryBalanceReportFind : AbstractReportFindFilter {
        /// <summary>
        /// Reset leaves ReportSelection at UnKnown, which matches none of the branches in
        /// ApplyFilters, so a new filter runs no report statement until a section is chosen.
        /// </summary>
        public MonthEndInventoryBalanceReportFind() {
            Reset();
        }

        protected override string RefreshListColumn {
            get { return null; }
        }

        /// <summary>
        /// Compared against each section value in ApplyFilters to choose the statements that run.
        /// </summary>
        public MEIBRType ReportSelection { get; set; }
        /// <summary>
        /// Any day of the month works, because ApplyFilters converts it to that month's last day
        /// before binding it.
        /// </summary>
        public Zenlavo.Model.Types.Date ReportDate { get; set; }
        /// <summary>
        /// Null or empty means no store restriction; otherwise each final query keeps only rows
        /// whose store is in the list.
        /// </summary>
        public List<int> Stores { get; set; }
        /// <summary>
        /// When true, the store column is dropped from the front of each Order By, so rows of all
        /// stores interleave by product code, style and color, or by invoice and line in the
        /// customer-line sections.
        /// </summary>
        public bool CombineStores { get; set; }

        public override void Reset() {
            ReportSelection = MEIBRType.UnKnown;
            ReportDate = null;
            Stores = null;
            CombineStores = false;
        }

        protected override void ApplyFilters() {
            // Snapping to month end makes every "after the cutoff" test below mean after the close
            // of that month, so two ReportDate values in the same month produce the same report.
            SqlHelper.AddWithValue(SqlCommand, "@ReportDate", Zenlavo.Model.Types.Date.LastDayOfMonth(ReportDate));
            SqlHelper.AddWithValue(SqlCommand, "@ReportSelection", MEIBRTypeHelper.MEIBRTypeToString(ReportSelection));
            // A single space; SQL Server ignores trailing spaces when comparing strings, so tests
            // against @Blank match the same unset date columns as the '' literals used in other
            // branches.
            SqlHelper.AddWithValue(SqlCommand, "@Blank", " ");
            // The names are made before branching because several branches share them, and
            // tmpCutLine and tmpAddToAdj get different columns depending on the branch that fills
            // them.
            string tmpCutLine = SqlHelper.CreateTempTableName("MEIBR_CUTS", true);
            string tmpAddToAdj = SqlHelper.CreateTempTableName("MEIBR_ADJ", true);
            string tmpUnitCostRolls = SqlHelper.CreateTempTableName("MEIBR_uncost", true);

            // Rebuilds each roll's available length as of month end: the current Amt_AVAIL plus
            // what customer lines and history adjustments took after the cutoff.
            if (this.ReportSelection == MEIBRType.RollInventoryValue) {
                // Collects cut lengths to add back per roll, each summed through
                // dbo.GetLength(Qty, Width). Lines on ERRM 0 headers count when cut after the
                // cutoff or in status R, and not job-costed by then. Lines on ERRM 1 headers count
                // when their delivery ticket date is after the cutoff, or when it is unset and the
                // status is S, R or C. Only product codes that dbo.InvType maps to 'R' are taken.
                SqlCommand.CommandText =
                    "SELECT B.Roll_Item_Num, ROUND(IsNull(SUM(dbo.GetLength(B.Qty, B.Width)),0),4) as [LineAddBacks] INTO " + tmpCutLine +
                    " FROM dbo.Header A LEFT JOIN dbo.CustLine B On A.Inv_Num = B.Inv_Num WHERE A.ERRM = 0 AND dbo.InvType(B.Pr_Code) = 'R' AND ((B.CutDate != @Blank AND B.CutDate > @ReportDate) OR (B.[Status] = 'R')) AND (B.JobCostDate > @ReportDate OR B.JobCostDate = @Blank) Group By B.Roll_Item_Num " +
                    "UNION " +
                    " SELECT B.Roll_Item_Num, ROUND(IsNull(SUM(dbo.GetLength(B.Qty, B.Width)),0),4) as [LineAddBacks] FROM dbo.Header A LEFT JOIN dbo.CustLine B On A.Inv_Num = B.Inv_Num WHERE A.ERRM = 1 AND dbo.InvType(B.Pr_Code) = 'R' AND ((B.DelTktDate != @Blank AND B.DelTktDate > @ReportDate) OR (B.DelTktDate = @Blank AND B.[Status] IN('S', 'R', 'C'))) Group By B.Roll_Item_Num";

                SqlHelper.DumpSqlCommand(SqlCommand);
                SqlHelper.ExecuteNonQuery(SqlCommand);

                ////ADJUSTMENTS
                SqlCommand.CommandText = "SELECT Roll_Num, SUM(Amt_Used) as AdjtoAdd INTO " + tmpAddToAdj + " FROM dbo.RollHst with(nolock) WHERE (Inv_Num LIKE '*ADJ' OR Cust_Name LIKE '%*ADJ*%' OR Cust_NAME LIKE '%*TRAN%' OR AdjustmentID NOT IN('4', '6', '7')) AND (Amt_Used != 0) AND (Remarks NOT LIKE 'BATCH MOVE%') AND (Del_Date > @ReportDate) Group By Roll_Num ";
                SqlHelper.ExecuteNonQuery(SqlCommand);

                // Both temp tables are left-joined, and IsNull counts a missing row as 0.
                // PhysicalAvailable is Amt_AVAIL plus add-backs plus adjustments, rounded to 4
                // places. GrossValue multiplies it by Received_Cost when the roll was invoiced
                // after the cutoff and by Grs_Cost otherwise, rounded to 2. For example, 10
                // available, 2.5 added back and 1 adjusted give 13.5, and at a cost of 4 a
                // GrossValue of 54.00. Rows whose value rounds to 0 are dropped, as are rolls
                // neither invoiced nor received by the cutoff.
                SqlCommand.CommandText = "Select " +
        "@ReportSelection, CAST(A.[Store] as varchar) as [Sort1], " +
        "A.[PR_CODE], " +
        "A.[STORE], " +
        "A.[SeqNum], " +
        "A.[PR_CODE], " +
        "A.[Roll_Num], " +
        "CAST(0 AS int) AS [ItemSeqNum], " +
        "A.[MANF], " +
        "A.[SUPPLIER], " +
        "A.[PRIVLABELCO], " +
        "A.[Style],A.[Color],A.[Date_Rcvd],A.[Inv_Date],A.[Inv_Num], " +
        "CAST(0 AS int) AS [Line_Num], " +
        "A.[Width], " +
        "A.[Beg_Length], " +
        "A.[Amt_USED], " +
        "A.[Amt_RESV], " +
        "A.[Amt_AVAIL], " +
        "Case When A.Inv_Date > '20230930' Then A.Received_Cost Else A.Grs_Cost End AS [GrsCost], " +
        "A.[RECEIVED_COST], " +
        "A.[UNIT_PRICE], " +
        "CAST('' as varchar) AS [LadingNum], " +
        "A.[SERIALNO], A.[DYE_LOT], A.[LOCATION], A.[SIDEMARK], " +
        "A.[PONumber], CAST('' AS varchar) as [UNITS], " +
        "ROUND(A.[Amt_AVAIL] + IsNull(B.LineAddBacks, 0) + IsNull(C.AdjtoAdd, 0), 4) As PhysicalAvailable, ROUND((A.[Amt_AVAIL] + IsNull(B.LineAddBacks, 0) + IsNull(C.AdjtoAdd, 0)) * (Case When A.Inv_Date > @ReportDate Then A.Received_Cost Else A.Grs_Cost End), 2) As GrossValue FROM RollInventory A" +
        " LEFT OUTER JOIN " + tmpCutLine + " B ON A.Roll_Num = B.Roll_Item_Num" +
        " LEFT OUTER JOIN " + tmpAddToAdj + " C ON A.Roll_Num = C.Roll_Num" +
        " WHERE Round(Round(A.Amt_Avail + IsNull(B.[LineAddBacks],0) + IsNull(C.AdjtoAdd,0),4) * CASE When A.Inv_Date > @ReportDate Then A.Received_Cost Else A.Grs_Cost End,2) != 0 AND ((Inv_Date != @Blank AND Inv_Date <= @ReportDate) OR (Date_Rcvd != @Blank AND Date_Rcvd <= @ReportDate)) ";

                // Runs before the Order By text is appended, so what it adds to CommandText lands
                // in the WHERE part; a null or empty list skips it.
                if (Stores != null && Stores.Count > 0) {
                    SqlHelper.AddSqlInClause<int>(SqlCommand, "Store", "A.[Store]", Stores);
                }

                if (!CombineStores) {
                    SqlCommand.CommandText += " Order By A.[STORE], A.[PR_CODE], A.[Style], A.[Color]";
                } else {
                    SqlCommand.CommandText += " Order By A.[PR_CODE], A.[Style], A.[Color]";
                }

                SqlHelper.DumpSqlCommand(SqlCommand);
                SqlHelper.ExecuteNonQuery(SqlCommand);
            }

            // The same rebuild for items keyed by Item_Num and SeqNum, with consolidation
            // transfers added and with items left out whose first 'B' history row falls after the
            // cutoff.
            if (this.ReportSelection == MEIBRType.ItemInventoryValue) {

                string tmpCutLines = SqlHelper.CreateTempTableName("MEIBR_TRAN", true);
                string tmpConsolidates = SqlHelper.CreateTempTableName("MEIBR_CON", true);

                // For each Item_Num and SeqNum that has 'B' history but no 'A' or 'H' history (the
                // t2 join finds nothing, so t2.Item_Num is null), keeps the 'B' row with the
                // lowest SysID, its date and quantity, and the item's SystemRefNum. FullItem
                // appends SeqNum padded with zeros: SeqNum 7 becomes '00007' after Item_Num.
                SqlCommand.CommandText = "Select Distinct(t3.minSysID) , t3.Item_Num, t3.SeqNum, t4.Trans_Date, t4.Qty, RTrim(t3.Item_Num + Right('0000' + cast (t3.SeqNum as varchar (8)), 8)) as 'FullItem', A.SystemRefNum " +
                    " INTO " + tmpCutLines +
                    " FROM dbo.[ItemHst] t1" +
                    " LEFT JOIN (SELECT Item_Num, SeqNum FROM dbo.ItemHst WHERE Trans_Type in ('A', 'H')) AS t2 ON (t1.Item_Num = t2.Item_Num AND t1.SeqNum = t2.SeqNum)" +
                    " LEFT JOIN (SELECT MIN(SysID) as 'minSysID', Item_Num, SeqNum FROM dbo.ItemHst Where [Trans_Type] = 'B' Group BY Item_Num, SeqNum) as t3 ON (t1.Item_Num = t3.Item_Num AND t1.SeqNum = t3.SeqNum) LEFT JOIN (SELECT SysID, Trans_Date, Qty FROM dbo.ItemHst) as t4 ON (t3.minSysID = t4.SysID)" +
                    " LEFT JOIN ItemInventory A ON t3.Item_Num = A.Item_Num AND t3.SeqNum = A.SeqNum" +
                    " WHERE Trans_Type in ('B') AND t2.Item_Num IS NULL ORDER BY t3.Item_Num, t3.SeqNum;";
                SqlHelper.ExecuteNonQuery(SqlCommand);

                // Add-backs per item come from two sources. The first is lines on ERRM 0 headers
                // of Inv_Type '', W or L for items received by the cutoff, cut after it or in
                // status R, and not job-costed by then. The second is lines on ERRM 1 headers,
                // chosen by the same delivery-ticket rule as rolls. Only product codes that
                // dbo.InvType maps to 'I' are taken, and UNION ALL keeps rows from both halves
                // even when they are identical.
                SqlCommand.CommandText = "Select Y.[Roll_Item_Num], Y.[ItemSeqNum], Sum(Y.Qty) As LineAddBacks" +
        " INTO " + tmpCutLine +
        " FROM [CustLine] Y JOIN [Header] X On Y.[Inv_Num] = X.[Inv_Num] AND X.[Inv_Type] IN ('', 'W', 'L')" +
        " JOIN [ItemInventory] I On I.[Item_Num] = Y.[Roll_Item_Num] AND I.[SeqNum] = Y.[ItemSeqNum]" +
        " WHERE X.[ERRM] = 0 AND I.[Date_Rcvd] <= @ReportDate AND I.[Date_Rcvd] != '' AND ((Y.[CutDate] <> '' AND Y.[CutDate] > @ReportDate) OR (Y.[Status] = 'R')) AND dbo.InvType(Y.[Pr_Code]) = 'I' AND(Y.[JobCostDate] > @ReportDate OR Y.[JobCostDate] = '') Group By [Roll_Item_Num], [ItemSeqNum]" +
        " UNION " +
        " All Select Roll_Item_Num,ItemSeqNum,Sum(Qty) From Header A Join CustLine B On A.Inv_Num = B.Inv_Num Join ItemInventory I On I.Item_Num = B.Roll_Item_Num AND I.SeqNum = B.ItemSeqNum WHERE A.ERRM = 1 AND ((B.DelTktDate <> '' AND B.DelTktDate > @ReportDate) OR (B.DelTktDate = '' AND B.[Status] IN('S', 'R', 'C'))) AND dbo.InvType(B.Pr_Code) = 'I' Group By Roll_Item_Num,ItemSeqNum";

                SqlHelper.ExecuteNonQuery(SqlCommand);
                ////ADJUSTMENTS
                SqlCommand.CommandText = "Select [Item_Num], [SeqNum], SUM(Qty) as AdjtoAdd INTO " + tmpAddToAdj + " FROM [ItemHst] WHERE ([Remarks] NOT LIKE 'CONSOLIDATION TOOL%') AND ([Trans_Type] IN('B', 'I')) AND [Trans_Date] > @ReportDate Group By [Item_Num], [SeqNum] ";
                SqlHelper.ExecuteNonQuery(SqlCommand);

                // Sums 'U' history after the cutoff per item and supplier; sums whose Supplier is
                // '*CONSOLIDATION TO' are negated before the final query adds them in.
                SqlCommand.CommandText = "Select [Item_Num], [SeqNum], [Supplier], CASE WHEN [SUPPLIER] = '*CONSOLIDATION TO' THEN Sum(Qty) *-1 ELSE Sum(Qty) END as Consolidate INTO " + tmpConsolidates + " FROM [ItemHst] with(nolock) WHERE ([Trans_Type] IN('U')) AND [Trans_Date] > @ReportDate Group By [Item_Num], [SeqNum], [Supplier]";
                SqlHelper.ExecuteNonQuery(SqlCommand);

                // PhysicalAvailable is QTY_AVAIL plus add-backs, adjustments and consolidations,
                // with each missing one counted as 0, rounded to 4 places. For example, 20
                // available, 3 added back, -2 adjusted and 5 consolidated give 26. GrossValue
                // prices that figure at Received_Cost for items invoiced after the cutoff and at
                // Grs_Cost otherwise, rounded to 2. Zero quantities are dropped, items must be
                // invoiced or received by the cutoff, and SystemRefNums whose first 'B' row in
                // tmpCutLines is dated after the cutoff are left out.
                SqlCommand.CommandText = "Select " +
                        "@ReportSelection, " +
                        "CAST(A.[Store] as varchar) as [Sort1], " +
                        "A.[PR_CODE], A.[STORE],A.[SYSTEMREFNUM],A.[PR_CODE],A.[ITEM_NUM],A.[SEQNUM],A.[MANF],A.[SUPPLIER],A.[PRIVLABELCO], A.[Style],A.[Color],A.[Date_Rcvd],A.[Inv_Date],A.[Inv_Num], CAST(0 AS int) AS [Line_Num], CAST(0.0 AS float) AS [Width], " +
                        "A.[QTY_RCVD],A.[QTY_USED],A.[QTY_RESV],A.[QTY_AVAIL],A.[GRS_COST],A.[RECEIVED_COST],A.[UNIT_PRICE],A.[LADINGNUM],A.[SERIALNO],A.[RUNLOT],A.[LOCATION],A.[SIDEMARK], A.[PONumber], A.[UNITS], Round(IsNull(A.[QTY_AVAIL] + IsNull(B.LineAddBacks, 0) + IsNull(D.AdjtoAdd, 0) + IsNull(C.Consolidate, 0), A.[QTY_AVAIL]), 4) As PhysicalAvailable, Round(Round(IsNull(A.[QTY_AVAIL] + IsNull(B.LineAddBacks, 0) + IsNull(C.Consolidate, 0) + IsNull(D.AdjtoAdd, 0), A.[QTY_AVAIL]), 4) * Case When A.Inv_Date > @ReportDate Then A.Received_Cost Else A.Grs_Cost End, 2) As GrossValue" +
                        " FROM  [ItemInventory] A" +
                        " Left Outer Join " + tmpCutLine + " B On A.Item_Num = B.Roll_Item_Num AND A.SeqNum = B.ItemSeqnum" +
                        " Left Outer Join " + tmpConsolidates + " C On A.Item_Num = C.Item_Num AND A.SeqNum = C.Seqnum" +
                        " Left Outer Join " + tmpAddToAdj + " D On A.Item_Num = D.Item_Num AND A.SeqNum = D.Seqnum" +
                        " WHERE (Round(A.[QTY_AVAIL] + IsNull(B.LineAddBacks,0) + IsNull(C.Consolidate,0) + IsNull(D.AdjtoAdd, 0),4) != 0)" +
                        "AND ((Inv_Date != '' AND Inv_Date <= @ReportDate) OR (Date_Rcvd != '' AND Date_Rcvd <= @ReportDate)) " +
                        " AND (SystemRefNum NOT IN (Select SystemRefNum FROM " + tmpCutLines + " WHERE Trans_Date > @ReportDate)) ";


                if (Stores != null && Stores.Count > 0) {
                    SqlHelper.AddSqlInClause<int>(SqlCommand, "Store", "A.[Store]", Stores);
                }

                if (!CombineStores) {
                    SqlCommand.CommandText += " Order By A.[STORE], A.[PR_CODE], A.[Style], A.[Color]";
                } else {
                    SqlCommand.CommandText += " Order By A.[PR_CODE], A.[Style], A.[Color]";
                }

            }

            // Lists customer lines cut by the cutoff with status C or D, or status J with a
            // job-cost date after the cutoff. They must sit on ERRM 0 headers of Inv_Type ' ' or
            // 'L' and have a roll or item product type, and BILLING styles are excluded. Columns
            // that customer lines lack come back as empty strings or zeros, and the value is QTY
            // times Grs_Cost rounded to 4.
            if (this.ReportSelection == MEIBRType.CutDeliveredSection) {

                SqlCommand.CommandText = "Select " +
                    "@ReportSelection, " +
                    "CAST(B.[Store] as varchar) AS [Sort1], A.[Inv_Num] AS [Sort2], " +
                    "B.[STORE], " +
                    "A.[SeqNum], " +
                    "A.[PR_CODE], " +
                    "A.Roll_Item_Num, " +
                    "A.[ITEMSEQNUM], " +
                    "CAST('' AS varchar) as [MANF], " +
                    "A.[SUPPLIER], " +
                    "CAST('' AS varchar) as [PRIVLABELCO], " +
                    "A.[Style], " +
                    "A.[Color],'','', " +
                    "A.[Inv_Num], " +
                    "CAST(A.[Line_Num] as int), " +
                    "A.[Width], " +
                    "A.[QTY], CAST(0.0 AS float) AS [No1], CAST(0.0 AS float) AS [No2], CAST(0.0 AS float) AS [No3], " +
                    "A.[GRS_COST], A.[GRS_COST], A.[PRICE] + A.[Change], CAST('' AS varchar) as [string1], CAST('' AS varchar) as [string2], CAST('' AS varchar) as [string3], CAST('' AS varchar) as [string4], CAST('' AS varchar) as [string5], CAST('' AS varchar) as [string6], CAST('' AS varchar) as [string7], CAST(0.0 AS float) AS [No4], Round(IsNull(A.[QTY],0) * A.[Grs_Cost],4) " +
                    "FROM [CustLine] A with(nolock) JOIN [HEADER] AS B with (nolock) ON A.[Inv_Num] = B.[Inv_Num] " +
                    "WHERE (A.[Status] IN('C', 'D') OR (A.[Status] = 'J' AND A.[JobCostDate] != '' AND A.[JobCostDate] > @ReportDate)) AND (B.[Inv_Type] IN(' ', 'L')) AND (A.[CutDate] != '' AND A.[CutDate] <= @ReportDate) AND (dbo.InvType(A.[Pr_Code]) IN ('R', 'I')) AND (B.[ERRM] = 0) AND (SUBSTRING(A.[Style],1,LEN(Style)) != 'BILLING')";

                // Filters on the header's store column B.[Store], the one this query sorts by.
                if (Stores != null && Stores.Count > 0) {
                    SqlHelper.AddSqlInClause<int>(SqlCommand, "Store", "B.[Store]", Stores);
                }

                if (!CombineStores) {
                    SqlCommand.CommandText += " Order By B.[STORE], A.[Inv_Num], A.[Line_Num], A.[PR_CODE]";
                } else {
                    SqlCommand.CommandText += " Order By A.[Inv_Num], A.[Line_Num], A.[PR_CODE]";
                }

                SqlHelper.ExecuteNonQuery(SqlCommand);
            }


            // Lists rolls received by the cutoff but not invoiced by it (Inv_Date unset or later);
            // quantities and value come back as 0.
            if (this.ReportSelection == MEIBRType.RollUncostedSection) {

                // Fills tmpCutLine with the invoice, line, roll and quantity of roll-type customer
                // lines: status C, D or J on ERRM 0 headers, and status D or J on ERRM 1 headers.
                SqlCommand.CommandText = "Select B.Inv_Num, B.Line_Num, B.Roll_Item_Num, B.Qty SOLD" +
                    " INTO " + tmpCutLine +
                    " From [Header] A Join [CustLine] B On A.Inv_Num = B.Inv_Num" +
                    " Where A.[ERRM] = 0 AND dbo.InvType(B.[Pr_Code]) = 'R' AND B.[Status] IN('C','D','J')" +
                    " UNION " +
                    "Select B.Inv_Num, B.Line_Num, B.Roll_Item_Num ,B.QTY SOLD" +
                    " From [Header] A Join [CustLine] B On A.[Inv_Num] = B.[Inv_Num]" +
                    " Where A.[ERRM] = 1  AND dbo.InvType(B.[Pr_Code]) = 'R' AND B.[Status] IN('D','J')";
                SqlHelper.ExecuteNonQuery(SqlCommand);

                SqlCommand.CommandText = "Select " +
                     "@ReportSelection, CAST([Store] as varchar) as [Sort1]" +
                ", A.[PR_CODE], A.[STORE], A.SeqNum, A.[PR_CODE], A.[Roll_Num], CAST(0 AS int), A.[MANF], A.[SUPPLIER], A.[PRIVLABELCO], A.[Style], A.[Color], A.[Date_Rcvd], A.[Inv_Date], A.[Inv_Num], CAST(0 AS int) AS [Line_Num], A.Width, A.[Beg_Length]," +
                "A.[Amt_USED],A.[Amt_RESV],A.[Amt_AVAIL],A.[GRS_COST], A.[RECEIVED_COST], A.[UNIT_PRICE], CAST('' as varchar) AS [LadingNum], A.[SERIALNO], A.[DYE_LOT], A.[LOCATION], A.[SIDEMARK], A.[PONumber], CAST('' AS varchar) as [UNITS], Cast(0.0 as float) AS PhysicalAvailable, CAST(0.0 as float) AS GrossValue FROM RollInventory A with(nolock) WHERE (A.Inv_Date = @Blank OR A.Inv_Date > @ReportDate) AND (A.[Date_Rcvd] != @Blank) AND (A.[Date_Rcvd] <= @ReportDate)";


                if (Stores != null && Stores.Count > 0) {
                    SqlHelper.AddSqlInClause<int>(SqlCommand, "Store", "A.[Store]", Stores);
                }

                if (!CombineStores) {
                    SqlCommand.CommandText += " Order By A.[STORE], A.[PR_CODE], A.[Style], A.[Color]";
                } else {
                    SqlCommand.CommandText += " Order By A.[PR_CODE], A.[Style], A.[Color]";
                }

                SqlHelper.ExecuteNonQuery(SqlCommand);

            }

            // Values items received by the cutoff that were never invoiced or were invoiced only
            // after it, using received quantities and Received_Cost.
            if (this.ReportSelection == MEIBRType.ItemUncostedSection) {

                string tmpSolds = SqlHelper.CreateTempTableName("MEIBR_solds", true);
                string tmpRcvdqty = SqlHelper.CreateTempTableName("MEIBE_qtyrvcd", true);
                string tmpAdjust = SqlHelper.CreateTempTableName("MEIBE_adjback", true);

                // Collects SystemRefNums of items with 'A' or 'H' history by the cutoff; the match
                // joins Item_Num and SeqNum into one string on both sides.
                SqlCommand.CommandText = "Select [SYSTEMREFNUM] INTO " + tmpUnitCostRolls +
                    " FROM [ItemInventory] with(nolock) WHERE [Item_Num] + CAST([SeqNum] AS VarChar(10)) IN (Select DISTINCT([Item_Num] + Cast([SeqNum] AS Varchar(10))) FROM [ItemHst] WHERE [Trans_Date] <= @ReportDate and [Trans_Type] in ('A','H')) ";
                SqlHelper.ExecuteNonQuery(SqlCommand);

                // Copies 'C', 'J', 'D', 'K' and 'B' history up to the cutoff, with LTYPE set to
                // 'F' until the next update replaces it.
                SqlCommand.CommandText = "Select ItemHst.SysID, ItemHst.Item_Num, ItemHst.SeqNum, ItemHst.Trans_Type, ItemHst.Qty, ItemHst.Inv_Number,1 AS Line_Num, 'F' AS LTYPE" +
                    " INTO " + tmpSolds +
                    " FROM ItemHst with(nolock) WHERE Trans_Date <= @ReportDate AND Trans_Type IN('C','J','D','K','B')";
                SqlHelper.ExecuteNonQuery(SqlCommand);

                // Replaces LTYPE with the status of the customer line that matches on item,
                // sequence, invoice and quantity; rows with no such line keep 'F'.
                SqlCommand.CommandText = "Update " + tmpSolds + " SET LTYPE = CustLine.[Status] FROM " + tmpSolds +
                " JOIN ItemHst ON " + tmpSolds + ".SYSID = ItemHst.SysID " +
                "JOIN CustLine ON ItemHst.Item_Num = CustLine.Roll_Item_Num AND ItemHst.SeqNum = CustLine.ItemSeqNum And ItemHst.Inv_Number = CustLine.Inv_Num AND ItemHst.Qty = CustLine.Qty";
                SqlHelper.ExecuteNonQuery(SqlCommand);

                // Received quantity per item, from 'A' and 'H' history up to the cutoff.
                SqlCommand.CommandText = "Select Item_Num, SeqNum, SUM(Qty) as QtyRcvd INTO " + tmpRcvdqty + " FROM ItemHst with (NOLOCK) WHERE Trans_Date <= @ReportDate and Trans_Type IN ('A','H') Group By Item_Num, SeqNum";
                SqlHelper.ExecuteNonQuery(SqlCommand);

                // Adjustment quantity per item, from 'B' and 'I' history up to the cutoff.
                SqlCommand.CommandText = "Select Item_Num, SeqNum, SUM(Qty) as AdjQty INTO " + tmpAdjust + " FROM ItemHst with (NOLOCK) WHERE Trans_Date <= @ReportDate and Trans_Type IN ('B','I') Group By Item_Num, SeqNum";
                SqlHelper.ExecuteNonQuery(SqlCommand);

                // PhysicalAvailable is the received quantity rounded to 2. GrossValue adds
                // adjustments and prices the total at Received_Cost: 12 received, -2 adjusted and
                // a cost of 3.5 give 35.00. The WHERE keeps items whose Inv_Date is unset, or that
                // were invoiced after the cutoff and are listed in tmpUnitCostRolls, and always
                // requires a receive date.
                SqlCommand.CommandText = "Select " +
                    "@ReportSelection, " +
                    "CAST(A.[Store] as varchar) as [Sort1], " +
                    "A.[PR_CODE], A.[STORE],A.[SYSTEMREFNUM],A.[PR_CODE],A.[ITEM_NUM],A.[SEQNUM],A.[MANF],A.[SUPPLIER],A.[PRIVLABELCO], A.[Style],A.[Color],A.[Date_Rcvd],A.[Inv_Date],A.[Inv_Num], CAST(0 AS int) AS [Line_Num], CAST(0.0 AS float) AS [Width], A.[QTY_RCVD],A.[QTY_USED],A.[QTY_RESV],A.[QTY_AVAIL],A.[GRS_COST],A.[RECEIVED_COST],A.[UNIT_PRICE],A.[LADINGNUM],A.[SERIALNO],A.[RUNLOT],A.[LOCATION],A.[SIDEMARK], A.[PONumber], A.[UNITS], " +
                " ROUND(ISNULL(B.QtyRcvd,0), 2) As PhysicalAvailable"
                + ", ROUND(((ISNULL(B.QtyRcvd, 0) + ISNULL(C.AdjQty, 0)) * A.[RECEIVED_COST]), 2) As GrossValue"
                + " FROM  [ItemInventory] A with (nolock) LEFT OUTER JOIN " + tmpRcvdqty + " B ON A.Item_Num = B.Item_Num AND A.SeqNum = B.SeqNum LEFT OUTER JOIN " + tmpAdjust + " C ON A.Item_Num = C.Item_Num AND A.SeqNum = C.SeqNum WHERE ( A.Inv_Date = '' OR (A.Inv_Date != '' AND A.SystemRefNum IN (Select SystemRefNum FROM " + tmpUnitCostRolls + ")) AND (A.Inv_Date > @ReportDate)) AND (A.Date_Rcvd != '')";


                if (Stores != null && Stores.Count > 0) {
                    SqlHelper.AddSqlInClause<int>(SqlCommand, "Store", "A.[Store]", Stores);
                }

                if (!CombineStores) {
                    SqlCommand.CommandText += " Order By A.[STORE], A.[PR_CODE], A.[Style], A.[Color]";
                } else {
                    SqlCommand.CommandText += " Order By A.[PR_CODE], A.[Style], A.[Color]";
                }

                SqlHelper.DumpSqlCommand(SqlCommand);
                SqlHelper.ExecuteNonQuery(SqlCommand);

            }

            // Lists lines whose Style ends in BILLING, with a status other than B and a product
            // type other than S, on ERRM 0 headers delivered by the cutoff. The columns and value
            // follow the cut-and-delivered section, except that SeqNum is read from the header.
            if (this.ReportSelection == MEIBRType.PercentPartialBilled) {

                SqlCommand.CommandText = "Select " +
                    "@ReportSelection, " +
                    "CAST(B.[Store] as varchar) AS [Sort1], A.[Inv_Num] AS [Sort2], " +
                    "B.[STORE], " +
                    "B.[SeqNum], " +
                    "A.[PR_CODE], " +
                    "A.Roll_Item_Num, " +
                    "A.[ITEMSEQNUM], " +
                    "CAST('' AS varchar) as [MANF], " +
                    "A.[SUPPLIER], " +
                    "CAST('' AS varchar) as [PRIVLABELCO], " +
                    "A.[Style], " +
                    "A.[Color],'','', " +
                    "A.[Inv_Num], " +
                    "CAST(A.[Line_Num] as int), " +
                    "A.[Width], " +
                    "A.[QTY], CAST(0.0 AS float) AS [No1], CAST(0.0 AS float) AS [No2], CAST(0.0 AS float) AS [No3], " +
                    "A.[GRS_COST], A.[GRS_COST], A.[PRICE] + A.[Change], CAST('' AS varchar) as [string1], CAST('' AS varchar) as [string2], CAST('' AS varchar) as [string3], CAST('' AS varchar) as [string4], CAST('' AS varchar) as [string5], CAST('' AS varchar) as [string6], CAST('' AS varchar) as [string7], CAST(0.0 AS float) AS [No4], Round(IsNull(A.[QTY],0) * A.[Grs_Cost],4) " +
                    "FROM [CustLine] A with(nolock) JOIN [HEADER] AS B with (nolock)  ON A.[Inv_Num] = B.[Inv_Num] " +
                    "WHERE (A.[Status] != 'B') AND (A.[Style] LIKE '%BILLING') AND (B.[Del_Date] != @Blank AND B.[Del_Date] <= @ReportDate AND B.[ERRM] = 0) AND (dbo.InvType(A.[Pr_Code]) != 'S') ";

                // Filters on the header's store, the same column used for sorting.
                if (Stores != null && Stores.Count > 0) {
                    SqlHelper.AddSqlInClause<int>(SqlCommand, "Store", "B.[Store]", Stores);
                }

                if (!CombineStores) {
                    SqlCommand.CommandText += " Order By B.[STORE], A.[Inv_Num], A.[Line_Num], A.[PR_CODE]";
                } else {
                    SqlCommand.CommandText += " Order By A.[Inv_Num], A.[Line_Num], A.[PR_CODE]";
                }

                SqlHelper.ExecuteNonQuery(SqlCommand);
            }
        }
    }
}
