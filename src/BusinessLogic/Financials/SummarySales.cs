/*
 * Builds a sales summary that compares a date range with the year before, subtotaled by store,
 * customer type, salesperson or order. GetSalesSummary runs BASE_QUERY through the filter built by
 * SummaryFind and turns each row into a SummarySales. It adds use tax from UseTaxInfo to rows
 * whose delivery date is empty and, when subtotaling by salesperson, splits rows that have a
 * second salesperson. It then repeats these steps for the shifted date range. SubTotal merges both
 * lists into one row per subtotal key, holding current and previous figures with margins and
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.BusinessLogic.SalesReports;
using Zenlavo.Model.Types;
using System.Data.SqlClient;
using Zenlavo.BusinessLogic.SalesReports.Common;
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using Zenlavo.Database;
using NLog;

namespace Zenlavo.BusinessLogic.Financials
{
    /// <summary>
    /// One instance is first a single order row and later, after SubTotal, the running totals for
    /// one subtotal key; only members marked JsonProperty and not turned off by a ShouldSerialize
    /// method reach JSON output.
    /// </summary>
    public class SummarySales
    {
        /// <summary>
        /// The reader constructor reads columns by ordinal, so the SELECT order must not change.
        /// The B and C joins only match when Inv_Type is not 'A' or 'C'; other rows get 0 from
        /// Coalesce for every B and C column.
        /// </summary>
        private static string BASE_QUERY = "SELECT A.[Store], A.[Salesman1], A.[Job_Type], A.[Del_Date], A.[Inv_Total] as OrderTotalW, " +
                                           "A.[Mat_Only] + A.[Labor] + A.[MiscCharge] as NetSalesW, " +
                                           "Coalesce(C.[MatCharge],0) + Coalesce(C.[InstSvcCharge],0) + Coalesce(C.[MiscCharge],0) as NetSalesD, " +
                                           "Coalesce(B.[Grs_Cost],0) as NetCostW,  " +
                                           "Coalesce(C.[MatGrsCost],0) + Coalesce(C.[RegLaborCost],0) + Coalesce(C.[ExtraLaborCost],0) + Coalesce(C.[UseTax],0) + Coalesce(C.[MiscExtraCost],0) as NetCostD, " +
                                           "Coalesce(B.[Freight],0) as FreightW, Coalesce(B.[Load],0) as LoadW, Coalesce(B.[Overhead],0) as OverheadW, " +
                                           "Coalesce(C.[FreightCost],0) as FreightD, Coalesce(C.[Load],0) as LoadD, Coalesce(C.[MiscOverHeadCost],0) as OverheadD, " +
                                           "A.[Inv_Num], A.[Inv_Type], A.[SeqNum], Coalesce(C.[Tot_Sales],0) as OrderTotalD, A.[Salesman2], A.[CommSplitPerc], Coalesce(D.[Referral],0) as Referral " +
                                           "FROM dbo.[Header] A " +
                                           "Left Outer Join dbo.[OrderProfitView] B On A.[Inv_Num] = B.[Inv_Num] AND A.[Inv_Type] Not In ('A','C') " +
                                           "Left Outer Join dbo.[JobCost] C on A.[Inv_Num] = C.[Inv_Num] AND C.[Voided] = 0 AND A.[Inv_Type] Not In ('A','C') " +
                                           "Left Outer Join dbo.[ProRef] D on A.[Inv_Num] = D.[Inv_Num] ";

        private static readonly Logger LOG = LogManager.GetLogger(typeof(Zenlavo.BusinessLogic.Financials.SummarySales).FullName);

        [JsonProperty]
        public string SubTotalValue { get; set; }

        [JsonProperty]
        public double NetSales { get; set; }

        [JsonProperty]
        public double NetSalesChange { get; set; }

        private double _grossMargin;

        /// <summary>
        /// The getter clamps the stored value to the range -100 to 100 and writes the clamped value
        /// back. For example, sales 100 and cost 350 give -250, which reads as -100;
        /// GrossMarginChange and the copy constructor see the clamped value.
        /// </summary>
        [JsonProperty]
        public double GrossMargin
        {
            get
            {
                if (_grossMargin < -100)
                {
                    _grossMargin = -100;
                }
                if (_grossMargin > 100)
                {
                    _grossMargin = 100;
                }
                return _grossMargin;
            }
            set { _grossMargin = value; }
        }

        [JsonProperty]
        public double GrossMarginChange { get; set; }

        [JsonIgnore]
        public double GrossProfit { get; set; }

        [JsonIgnore]
        public double GrossProfitChange { get; set; }

        [JsonIgnore]
        public Date DeliveredDate { get; set; }

        [JsonIgnore]
        public double NetCost { get; set; }

        [JsonIgnore]
        public double OrderTotal { get; set; }

        [JsonProperty]
        public double PreviousNetSales { get; set; }

        [JsonIgnore]
        public double PreviousNetCost { get; set; }

        private double _previousGrossMargin;

        [JsonProperty]
        public double PreviousGrossMargin
        {
            get
            {
                if (_previousGrossMargin < -100)
                {
                    _previousGrossMargin = -100;
                }
                if (_previousGrossMargin > 100)
                {
                    _previousGrossMargin = 100;
                }
                return _previousGrossMargin;
            }
            set { _previousGrossMargin = value; }
        }

        [JsonIgnore]
        public double PreviousGrossProfit { get; set; }

        [JsonIgnore]
        public double PreviousOrderTotal { get; set; }

        [JsonIgnore]
        public string OrderNumber { get; set; }

        [JsonIgnore]
        [JsonConverter(typeof(ZenlavoEnumConverter), InvoiceType.OriginalInvoice)]
        public InvoiceType OrderType { get; set; }

        [JsonIgnore]
        public int OrderSeqNum { get; set; }

        [JsonProperty]
        public int Store { get; set; }

        [JsonProperty]
        public string Salesperson { get; set; }

        [JsonProperty]
        public int CustomerType { get; set; }

        [JsonIgnore]
        public double UseTax { get; set; }

        [JsonIgnore]
        public SummaryPeriod Period { get; set; }

        [JsonIgnore]
        public string Salesperson2 { get; set; }

        [JsonIgnore]
        public double CommissionSplitPercent { get; set; }

        /// <summary>
        /// Sets every field to an empty or zero value; the copy constructor chains here so a null
        /// source still yields a blank row.
        /// </summary>
        public SummarySales()
        {
            SubTotalValue = ""; NetSales = 0; NetSalesChange = 0; GrossMargin = 0; GrossMarginChange = 0; GrossProfit = 0; GrossProfitChange = 0; 
            DeliveredDate = null; NetCost = 0; OrderTotal = 0; PreviousNetSales = 0; PreviousNetCost = 0; PreviousGrossMargin = 0; PreviousGrossProfit = 0;
            PreviousOrderTotal = 0; OrderNumber = ""; OrderType = InvoiceType.OriginalInvoice; OrderSeqNum = 0; Store = 0; Salesperson = ""; CustomerType = 0;
            UseTax = 0; Period = SummaryPeriod.Unknown; Salesperson2 = ""; CommissionSplitPercent = 0;
        }

        /// <summary>
        /// Copies every field, so SplitBySalesperson can change one copy without touching the
        /// source row.
        /// </summary>
        public SummarySales(SummarySales inSS) : this()
        {
            if (inSS != null)
            {
                SubTotalValue = inSS.SubTotalValue;
                NetSales = inSS.NetSales;
                NetSalesChange = inSS.NetSalesChange;
                GrossMargin = inSS.GrossMargin;
                GrossMarginChange = inSS.GrossMarginChange;
                GrossProfit = inSS.GrossProfit;
                GrossProfitChange = inSS.GrossProfitChange;
                DeliveredDate = inSS.DeliveredDate;
                NetCost = inSS.NetCost;
                OrderTotal = inSS.OrderTotal;
                PreviousNetSales = inSS.PreviousNetSales;
                PreviousNetCost = inSS.PreviousNetCost;
                PreviousGrossMargin = inSS.PreviousGrossMargin;
                PreviousGrossProfit = inSS.PreviousGrossProfit;
                PreviousOrderTotal = inSS.PreviousOrderTotal;
                OrderNumber = inSS.OrderNumber;
                OrderType = inSS.OrderType;
                OrderSeqNum = inSS.OrderSeqNum;
                Store = inSS.Store;
                Salesperson = inSS.Salesperson;
                CustomerType = inSS.CustomerType;
                UseTax = inSS.UseTax;
                Period = inSS.Period;
                Salesperson2 = inSS.Salesperson2;
                CommissionSplitPercent = inSS.CommissionSplitPercent;
            }
        }

        /// <summary>
        /// Does not chain to the default constructor, so fields it never assigns, such as Period
        /// and UseTax, keep the language defaults for their types.
        /// </summary>
        public SummarySales(SqlDataReader rs, SummaryFind inFind)
        {
            // Ordinals follow BASE_QUERY: 17 is SeqNum, 0 Store, 1 Salesman1, 2 Job_Type.
            OrderSeqNum = rs.GetInt32(17); 
            Store = rs.GetInt32(0);
            Salesperson = rs.GetString(1);
            CustomerType = rs.GetInt32(2);
            // The subtotal key set here is what SubTotal groups on. Any other SubTotaledBy value
            // gives an empty key, which puts every row into a single group.
            switch (inFind.SubTotaledBy)
            {
                case SubTotalField.Store:
                    SubTotalValue = Model.Common.Store.GetStoreDisplay(Store);
                    break;
                case SubTotalField.CustomerType:
                    SubTotalValue = JobType.GetCustomerTypeFullName(CustomerType);
                    break;
                case SubTotalField.Salesperson:
                    SubTotalValue = Salesperson;
                    break;
                case SubTotalField.OrderSeqNum:
                    SubTotalValue = OrderSeqNum.ToString();
                    break;
                default:
                    SubTotalValue = ""; 
                    break;
            }
            // A delivery date string that DateFromString turns into null chooses the first branch
            // below, which also marks the row for the use tax lookup in GetSalesSummary.
            DeliveredDate = Date.DateFromString(rs.GetString(3)); 
            OrderNumber = rs.GetString(15);
            OrderType = InvoiceTypeMethods.GetInvoiceType(rs.GetString(16));
            Salesperson2 = rs.GetString(19);
            CommissionSplitPercent = rs.GetDouble(20);
            // Rows with no delivery date take their totals from the Header columns and the B join:
            // 4 OrderTotalW, 5 NetSalesW, 7 NetCostW, then 21 Referral, 9 to 11 freight, load and
            // overhead.
            if (DeliveredDate == null)
            {
                OrderTotal = rs.GetDouble(4);
                NetSales = rs.GetDouble(5);
                NetCost = rs.GetDouble(7);
                // Referral cost is added only in this branch, and only when the system
                // configuration asks for it.
                if (DbLogon.SystemConfiguration.OrderEntry.IncludeReferralsInJobCost)
                {
                    NetCost += rs.GetDouble(21);
                }
                if (inFind.IncludeFreight)
                {
                    NetCost += rs.GetDouble(9);
                }
                if (inFind.IncludeLoad)
                {
                    NetCost += rs.GetDouble(10);
                }
                if (inFind.IncludeOverhead)
                {
                    NetCost += rs.GetDouble(11);
                }
            }
            else
            {
                // Rows with a delivery date use the C join instead: 18 OrderTotalD, 6 NetSalesD, 8
                // NetCostD, and 12 to 14 for freight, load and overhead.
                OrderTotal = rs.GetDouble(18);
                NetSales = rs.GetDouble(6);
                NetCost = rs.GetDouble(8); //NetCost cost value(jobcost calculator)
                if (inFind.IncludeFreight)
                {
                    NetCost += rs.GetDouble(12);
                }
                if (inFind.IncludeLoad)
                {
                    NetCost += rs.GetDouble(13);
                }
                if (inFind.IncludeOverhead)
                {
                    NetCost += rs.GetDouble(14);
                }
            }
            // Margin is a percentage of net sales rounded to 2 places, and 0 when sales are 0. For
            // example, sales 200 and cost 150 give profit 50 and margin 25.
            GrossProfit = NetSales - NetCost;
            if (NetSales != 0)
            {
                GrossMargin = MathHelper.Round(GrossProfit / NetSales * 100, 2);
            }
            else
            {
                GrossMargin = 0;
            }
        }
    
        /// <summary>
        /// Returns one row per subtotal key holding the figures for both years. Any exception is
        /// logged and an empty list is returned, so callers get the same result for a failure as
        /// for no data.
        /// </summary>
        public static List<SummarySales> GetSalesSummary(SummaryFind inFind)
        {
            List<SummarySales> rValue;
            List<SummarySales> currentRecords = new List<SummarySales>();
            List<SummarySales> prevRecords = new List<SummarySales>();
            List<int> currUseTaxOrderSeqNum = new List<int>();
            List<int> prevUseTaxOrderSeqNum = new List<int>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    inFind.SqlCommand = cmd;
                    inFind.SqlCommand.CommandText = BASE_QUERY;
                    // BuildFilter works on inFind.SqlCommand, which is why the command and its
                    // base text are set first.
                    inFind.BuildFilter(false);                                   
                    using (SqlDataReader rs = inFind.SqlCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            SummarySales temp = new SummarySales(rs, inFind);
                            currentRecords.Add(temp);
                            // Only rows without a delivery date are listed. The list is used just
                            // as a flag for whether the use tax lookup needs to run.
                            if (temp.DeliveredDate == null)
                            {
                                currUseTaxOrderSeqNum.Add(temp.OrderSeqNum);
                            }
                        }
                    }
                    if (currUseTaxOrderSeqNum.Count > 0)
                    {
                        // GetUseTaxValues points inFind.SqlCommand at a command of its own, so the
                        // previous-year query below has to set it back to cmd.
                        Dictionary<int, UseTaxInfo> useTaxValues = UseTaxInfo.GetUseTaxValues(inFind);
                        foreach (SummarySales currR in currentRecords)
                        {
                            UseTaxInfo tempUseTax;
                            // The dictionary holds only orders with an empty Del_Date, so
                            // delivered rows find no entry and keep their cost. A match adds the
                            // tax to cost and recomputes profit and margin; when sales are 0 the
                            // margin stays at its earlier value.
                            if (useTaxValues.TryGetValue(currR.OrderSeqNum, out tempUseTax))
                            {
                                currR.UseTax = tempUseTax.UseTax;
                                currR.NetCost += currR.UseTax;
                                currR.GrossProfit = currR.NetSales - currR.NetCost;
                                if (currR.NetSales != 0)
                                {
                                    currR.GrossMargin = MathHelper.Round(currR.GrossProfit / currR.NetSales * 100, 2);
                                }
                            }
                        }
                    }
                    // if requesting summary by Salesperson then split the second Salesperson as a separate row
                    if (inFind.SubTotaledBy == SubTotalField.Salesperson)
                    {
                        // Split rows are collected and applied after the loop, because
                        // currentRecords cannot change while it is being enumerated.
                        List<SummarySales> newLines = new List<SummarySales>();
                        List<SummarySales> removeSS = new List<SummarySales>();
                        foreach (SummarySales curr in currentRecords)
                        {
                            if (!string.IsNullOrWhiteSpace(curr.Salesperson2))
                            {
                                List<SummarySales> temp = SplitBySalesperson(curr);
                                newLines.AddRange(temp);
                                removeSS.Add(curr);
                            }    
                        }
                        if (newLines.Count > 0)
                        {
                            currentRecords.AddRange(newLines);
                        }
                        if (removeSS.Count > 0)
                        {
                            // List.Remove uses the overridden Equals, which compares OrderSeqNum
                            // and SubTotalValue, and removes the first match. The first split copy
                            // equals its source, but it was appended to the end, so the source
                            // row, which sits earlier in the list, is the one removed.
                            for (int i = 0; i < removeSS.Count; i++)
                            {
                                currentRecords.Remove(removeSS[i]);
                            }
                        }
                    }

                    //previous year records
                    inFind.SqlCommand = cmd;
                    // Clears the parameters left on cmd by the first BuildFilter before the filter
                    // is built again for the previous-year query.
                    inFind.SqlCommand.Parameters.Clear();
                    inFind.SqlCommand.CommandText = BASE_QUERY;
                    // Calls AddYears(-1) on both ends of the filter's date range before the filter
                    // is rebuilt, and also before the second use tax lookup, which reads the same
                    // inFind.
                    inFind.DateRange.From.AddYears(-1);
                    inFind.DateRange.To.AddYears(-1);
                    inFind.BuildFilter(false);
                    using (SqlDataReader rs = inFind.SqlCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            SummarySales temp = new SummarySales(rs, inFind);
                            prevRecords.Add(temp);
                            if (temp.DeliveredDate == null)
                            {
                                prevUseTaxOrderSeqNum.Add(temp.OrderSeqNum);
                            }
                        }
                    }
                    // Uses the same use tax adjustment and salesperson split as the current-year
                    // rows above.
                    if (prevUseTaxOrderSeqNum.Count > 0)
                    {
                        Dictionary<int, UseTaxInfo> useTaxValues = UseTaxInfo.GetUseTaxValues(inFind);
                        foreach (SummarySales prevR in prevRecords)
                        {
                            UseTaxInfo tempUseTax;
                            if (useTaxValues.TryGetValue(prevR.OrderSeqNum, out tempUseTax))
                            {
                                prevR.UseTax = tempUseTax.UseTax;
                                prevR.NetCost += prevR.UseTax;
                                prevR.GrossProfit = prevR.NetSales - prevR.NetCost; 
                                if (prevR.NetSales != 0)
                                {
                                    prevR.GrossMargin = MathHelper.Round(prevR.GrossProfit / prevR.NetSales * 100, 2);
                                }
                            }
                        }
                    }
                    // if requesting summary by Salesperson then split the second Salesperson as a separate row
                    if (inFind.SubTotaledBy == SubTotalField.Salesperson)
                    {
                        List<SummarySales> newLines = new List<SummarySales>();
                        List<SummarySales> removeSS = new List<SummarySales>();
                        foreach (SummarySales prev in prevRecords)
                        {
                            if (!string.IsNullOrWhiteSpace(prev.Salesperson2))
                            {
                                List<SummarySales> temp = SplitBySalesperson(prev);
                                newLines.AddRange(temp);
                                removeSS.Add(prev);
                            }
                        }
                        if (newLines.Count > 0)
                        {
                            prevRecords.AddRange(newLines);
                        }
                        if (removeSS.Count > 0)
                        {
                            foreach (SummarySales r in removeSS)
                            {
                                prevRecords.Remove(r);
                            }
                        }
                    }
                }
                // SubTotal runs only after both years are read, since it needs the current and
                // previous lists together.
                rValue = SubTotal(currentRecords, prevRecords);
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                rValue = new List<SummarySales>();
            }
            return rValue;
        }

        /// <summary>
        /// Groups by SubTotalValue. The first current row for a key becomes that key's accumulator
        /// and is changed in place; later rows add their sales, cost, order total and profit to it.
        /// Previous rows add into the Previous fields of a matching key, or, when no key matches,
        /// become a Previous-only row with their own figures moved over and the current figures set
        /// to 0.
        /// </summary>
        public static List<SummarySales> SubTotal(List<SummarySales> inCurrent, List<SummarySales> inPrevious)
        {
            List<SummarySales> rValue = new List<SummarySales>();
            Dictionary<string, SummarySales> subtotaled = new Dictionary<string, SummarySales>();
            foreach (SummarySales curr in inCurrent)
            {
                SummarySales temp;
                if (subtotaled.TryGetValue(curr.SubTotalValue, out temp))
                {
                    temp.NetSales += curr.NetSales;
                    temp.NetCost += curr.NetCost;
                    temp.OrderTotal += curr.OrderTotal;
                    temp.GrossProfit += curr.GrossProfit;
                    subtotaled[curr.SubTotalValue] = temp;
                }
                else
                {
                    // Period is set only on the row that opens a group; a later previous-year
                    // match for the same key turns it into Combined.
                    curr.Period = SummaryPeriod.Current;
                    subtotaled.Add(curr.SubTotalValue, curr);
                }
            }
            foreach (SummarySales prev in inPrevious)
            {
                SummarySales temp;
                if (subtotaled.TryGetValue(prev.SubTotalValue, out temp))
                {
                    temp.PreviousNetSales += prev.NetSales;
                    temp.PreviousNetCost += prev.NetCost;
                    temp.PreviousOrderTotal += prev.OrderTotal;
                    temp.PreviousGrossProfit += prev.GrossProfit;
                    temp.Period = SummaryPeriod.Combined;
                    subtotaled[prev.SubTotalValue] = temp;
                }
                else
                {
                    // Moves the figures into the Previous fields so this row reads as no current
                    // sales for the key.
                    prev.PreviousNetSales = prev.NetSales;
                    prev.PreviousNetCost = prev.NetCost;
                    prev.PreviousOrderTotal = prev.OrderTotal;
                    prev.PreviousGrossProfit = prev.GrossProfit;
                    prev.NetSales = 0;
                    prev.NetCost = 0;
                    prev.OrderTotal = 0;
                    prev.GrossProfit = 0;
                    prev.Period = SummaryPeriod.Previous;
                    subtotaled.Add(prev.SubTotalValue, prev);
                }
            }
            // Totals are rounded to 2 places first, and both margins are then taken from the
            // summed profit and sales, not from the margins of single rows. For example, rows with
            // sales 100 and cost 60 and with sales 200 and cost 150 sum to sales 300 and profit
            // 90, for a margin of 30.
            foreach (KeyValuePair<string, SummarySales> kvp in subtotaled)
            {
                kvp.Value.NetSales = MathHelper.Round(kvp.Value.NetSales, 2);
                kvp.Value.NetCost = MathHelper.Round(kvp.Value.NetCost, 2);
                kvp.Value.OrderTotal = MathHelper.Round(kvp.Value.OrderTotal, 2);
                kvp.Value.GrossProfit = MathHelper.Round(kvp.Value.GrossProfit, 2);
                kvp.Value.PreviousNetSales = MathHelper.Round(kvp.Value.PreviousNetSales, 2);
                kvp.Value.PreviousNetCost = MathHelper.Round(kvp.Value.PreviousNetCost, 2);
                kvp.Value.PreviousOrderTotal = MathHelper.Round(kvp.Value.PreviousOrderTotal, 2);
                kvp.Value.PreviousGrossProfit = MathHelper.Round(kvp.Value.PreviousGrossProfit, 2);
                if (kvp.Value.NetSales != 0)
                {
                    kvp.Value.GrossMargin = MathHelper.Round(kvp.Value.GrossProfit / kvp.Value.NetSales * 100, 2);
                }
                else
                {
                    kvp.Value.GrossMargin = 0;
                }
                if (kvp.Value.PreviousNetSales != 0)
                {
                    kvp.Value.PreviousGrossMargin = MathHelper.Round(kvp.Value.PreviousGrossProfit / kvp.Value.PreviousNetSales * 100, 2);
                }
                else
                {
                    kvp.Value.PreviousGrossMargin = 0;
                }
                // A percentage change against the previous year's sales, or 0 when there were
                // none. For example, 300 now against 250 before gives 20, and a Previous-only row
                // gives -100.
                if (kvp.Value.PreviousNetSales != 0)
                {
                    kvp.Value.NetSalesChange = MathHelper.Round(((kvp.Value.NetSales - kvp.Value.PreviousNetSales) / kvp.Value.PreviousNetSales) * 100, 2);
                }
                else
                {
                    kvp.Value.NetSalesChange = 0;
                }
                // Both changes are plain differences: margin in percentage points, read through
                // the clamped getters, and profit in currency.
                kvp.Value.GrossMarginChange = MathHelper.Round(kvp.Value.GrossMargin - kvp.Value.PreviousGrossMargin, 2);
                kvp.Value.GrossProfitChange = MathHelper.Round(kvp.Value.GrossProfit - kvp.Value.PreviousGrossProfit, 2);
                rValue.Add(kvp.Value);
            }
            return rValue;
        }

        /// <summary>
        /// Returns two rows in place of one: the first keeps Salesperson and the second is moved to
        /// Salesperson2, which becomes both its Salesperson and its subtotal key so SubTotal counts
        /// it under that person. Salesperson2 is cleared on both rows.
        /// </summary>
        public static List<SummarySales> SplitBySalesperson(SummarySales inRow)
        {
            List<SummarySales> rValue = new List<SummarySales>();
            SummarySales first = new SummarySales(inRow);
            SummarySales second = new SummarySales(inRow);
            first.Salesperson2 = "";
            // Period decides which figures are split. Previous rows carry their amounts in the
            // Previous fields, as SubTotal leaves them, and every other row carries them in the
            // current fields.
            if (inRow.Period != SummaryPeriod.Previous)
            { 
                // Each amount is divided with MathHelper.CalcPennyDiff at the row's
                // CommissionSplitPercent to 2 places, part 1 here and part 2 for the second row.
                // Profit and margin are then recomputed from each row's own share.
                first.NetSales = MathHelper.CalcPennyDiff(inRow.NetSales, 2, 1, inRow.CommissionSplitPercent);
                first.NetCost = MathHelper.CalcPennyDiff(inRow.NetCost, 2, 1, inRow.CommissionSplitPercent);
                first.OrderTotal = MathHelper.CalcPennyDiff(inRow.OrderTotal, 2, 1, inRow.CommissionSplitPercent);
                first.GrossProfit = first.NetSales - first.NetCost;
                if (first.NetSales != 0)
                {
                    first.GrossMargin = MathHelper.Round(first.GrossProfit / first.NetSales * 100, 2);
                }
                else
                {
                    first.GrossMargin = 0;
                }
                rValue.Add(first);
                second.SubTotalValue = second.Salesperson2;
                second.Salesperson = second.Salesperson2;
                second.Salesperson2 = "";
                second.NetSales = MathHelper.CalcPennyDiff(inRow.NetSales, 2, 2, inRow.CommissionSplitPercent);
                second.NetCost = MathHelper.CalcPennyDiff(inRow.NetCost, 2, 2, inRow.CommissionSplitPercent);
                second.OrderTotal = MathHelper.CalcPennyDiff(inRow.OrderTotal, 2, 2, inRow.CommissionSplitPercent);
                second.GrossProfit = second.NetSales - second.NetCost;
                if (second.NetSales != 0)
                {
                    second.GrossMargin = MathHelper.Round(second.GrossProfit / second.NetSales * 100, 2);
                }
                else
                {
                    second.GrossMargin = 0;
                }
                rValue.Add(second);
            }
            else
            {
                // The same split applied to the Previous fields.
                first.PreviousNetSales = MathHelper.CalcPennyDiff(inRow.PreviousNetSales, 2, 1, inRow.CommissionSplitPercent);
                first.PreviousNetCost = MathHelper.CalcPennyDiff(inRow.PreviousNetCost, 2, 1, inRow.CommissionSplitPercent);
                first.PreviousOrderTotal = MathHelper.CalcPennyDiff(inRow.PreviousOrderTotal, 2, 1, inRow.CommissionSplitPercent);
                first.PreviousGrossProfit = first.PreviousNetSales - first.PreviousNetCost;
                if (first.PreviousNetSales != 0)
                {
                    first.PreviousGrossMargin = MathHelper.Round(first.PreviousGrossProfit / first.PreviousNetSales * 100, 2);
                }
                else
                {
                    first.PreviousGrossMargin = 0;
                }
                rValue.Add(first);
                second.SubTotalValue = second.Salesperson2;
                second.Salesperson = second.Salesperson2;
                second.Salesperson2 = "";
                second.PreviousNetSales = MathHelper.CalcPennyDiff(inRow.PreviousNetSales, 2, 2, inRow.CommissionSplitPercent);
                second.PreviousNetCost = MathHelper.CalcPennyDiff(inRow.PreviousNetCost, 2, 2, inRow.CommissionSplitPercent);
                second.PreviousOrderTotal = MathHelper.CalcPennyDiff(inRow.PreviousOrderTotal, 2, 2, inRow.CommissionSplitPercent);
                second.PreviousGrossProfit = second.PreviousNetSales - second.PreviousNetCost;
                if (second.PreviousNetSales != 0)
                {
                    second.PreviousGrossMargin = MathHelper.Round(second.PreviousGrossProfit / second.PreviousNetSales * 100, 2);
                }
                else
                {
                    second.PreviousGrossMargin = 0;
                }
                rValue.Add(second);
            }
            return rValue;
        }

        /// <summary>
        /// Two rows are equal when they share OrderSeqNum and SubTotalValue. This is the test that
        /// List.Remove uses in GetSalesSummary.
        /// </summary>
        public override bool Equals(object obj)
        {
            //Check for null and compare run-time types.
            if (obj == null || !(obj is SummarySales))
                return false;
            else
                return ((SummarySales)obj).OrderSeqNum == this.OrderSeqNum && ((SummarySales)obj).SubTotalValue == this.SubTotalValue;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Json.NET calls ShouldSerialize methods named after a property, so these properties are
        /// left out of JSON output even though they are marked JsonProperty; being virtual, a
        /// subclass can switch them back on.
        /// </summary>
        public virtual bool ShouldSerializeSalesperson() { return false; }

        public virtual bool ShouldSerializeCustomerType() { return false; }

        public virtual bool ShouldSerializeStore() { return false; }

        public virtual bool ShouldSerializePreviousNetSales() { return false; }

        public virtual bool ShouldSerializePreviousGrossMargin() { return false; }

    }
}
