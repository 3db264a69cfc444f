/*
 * Produces a job cost analysis summary of sales, cost categories and profit for jobs delivered in
 * a date range. It gives one row per store group plus a combined total. List first runs
 * BASE_QUERY2 grouped by store and turns each row into a summary, then sums those rows into a
 * grand total whose percentages are recomputed from the sums. A second query, BASE_QUERY1, fills
 * the grand total's material and adjustment totals. JobCostAnalysisSummaryFind holds the filter
 * settings. Its ApplyFilters swaps the caret placeholders in whichever query sits on its
 * SqlCommand for SQL fragments and adds parameters, so the query text must be set before the
 * filter is built.
 */
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

namespace Zenlavo.BusinessLogic.SalesReports.JobCostAnalysis
{
    public class JobCostAnalysisSummary
    {
        #region DataElements
        /// <summary>
        /// Display caption of the store group; on the total row List sets it to "[Com]" or to the
        /// first store row's caption.
        /// </summary>
        [JsonProperty]
        public string StoreCaptionLong { get; set; }

        [JsonProperty]
        public double BookedSales { get; set; }

        [JsonProperty]
        public double BookedSalesMaterialOnly { get; set; }

        /// <summary>
        /// Total sales less sales tax and misc tax, as computed in BASE_QUERY2.
        /// </summary>
        [JsonProperty]
        public double BookedNetSales { get; set; }

        [JsonProperty]
        public double MaterialCostGross { get; set; }

        [JsonProperty]
        public double MaterialCostGrossPercent { get; set; }

        /// <summary>
        /// Misc overhead cost plus Load.
        /// </summary>
        [JsonProperty]
        public double Overhead { get; set; }

        [JsonProperty]
        public double OverheadPercent { get; set; }

        [JsonProperty]
        public double Freight { get; set; }

        [JsonProperty]
        public double FreightPercent { get; set; }

        /// <summary>
        /// Sales tax, misc tax and use tax added together.
        /// </summary>
        [JsonProperty]
        public double Tax { get; set; }

        [JsonProperty]
        public double TaxPercent { get; set; }

        [JsonProperty]
        public double Labor { get; set; }

        [JsonProperty]
        public double LaborPercent { get; set; }

        [JsonProperty]
        public double ExtraLabor { get; set; }

        [JsonProperty]
        public double ExtraLaborPercent { get; set; }

        /// <summary>
        /// Total sales less material, regular and extra labor, freight, overhead, load and all
        /// three taxes.
        /// </summary>
        [JsonProperty]
        public double GrossProfit { get; set; }

        /// <summary>
        /// The three profit percentages divide GrossProfit by total sales, by material charge and
        /// by net sales respectively, and are -100 when that divisor rounds to zero.
        /// </summary>
        [JsonProperty]
        public double ProfitPercentLaborIncluded { get; set; }

        [JsonProperty]
        public double ProfitPercentMaterialOnly { get; set; }

        [JsonProperty]
        public double ProfitPercentNetSale { get; set; }


        /// <summary>
        /// These three totals are filled only on the grand total row, from BASE_QUERY1; per-store
        /// rows keep 0.
        /// </summary>
        [JsonProperty]
        public double TotalGrossMaterialForBooked { get; set; }

        [JsonProperty]
        public double TotalAdjustments { get; set; }

        [JsonProperty]
        public double TotalGrossMaterialCost { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Used for JSON deserialization and as the starting grand total in List; every amount
        /// starts at 0 so summing can begin directly.
        /// </summary>
        [JsonConstructor]
        public JobCostAnalysisSummary()
        {
            StoreCaptionLong = "";
            BookedSales = 0;
            BookedSalesMaterialOnly = 0;
            BookedNetSales = 0;
            MaterialCostGross = 0;
            MaterialCostGrossPercent = 0;
            Overhead = 0;
            OverheadPercent = 0;
            Freight = 0;
            FreightPercent = 0;
            Tax = 0;
            TaxPercent = 0;
            Labor = 0;
            LaborPercent = 0;
            ExtraLabor = 0;
            ExtraLaborPercent = 0;
            GrossProfit = 0;
            ProfitPercentLaborIncluded = 0;
            ProfitPercentMaterialOnly = 0;
            ProfitPercentNetSale = 0;


            TotalGrossMaterialForBooked = 0;
            TotalAdjustments = 0;
            TotalGrossMaterialCost = 0;
        }

        /// <summary>
        /// Ordinals 0 to 19 must follow BASE_QUERY2's select list. Column 0 is the dbo.GetStore
        /// value, resolved to a caption through storeDct and the combine flag. Each number is
        /// rounded to two places, and the three Total fields stay 0.
        /// </summary>
        private JobCostAnalysisSummary(
            SqlDataReader rs,
            Dictionary<int, StoreDisplay> storeDct,
            bool combineStores)
        {
            StoreCaptionLong = StoreResolver.ResolveDisplayStore(
                rs.GetString(0),
                storeDct,
                combineStores)
                .StoreCaptionLong;

            BookedSales = MathHelper.Round(rs.GetDouble(1), 2); ;
            BookedSalesMaterialOnly = MathHelper.Round(rs.GetDouble(2), 2);
            BookedNetSales = MathHelper.Round(rs.GetDouble(3), 2);
            MaterialCostGross = MathHelper.Round(rs.GetDouble(4), 2);
            MaterialCostGrossPercent = MathHelper.Round(rs.GetDouble(5), 2);
            Overhead = MathHelper.Round(rs.GetDouble(6), 2);
            OverheadPercent = MathHelper.Round(rs.GetDouble(7), 2);
            Freight = MathHelper.Round(rs.GetDouble(8), 2);
            FreightPercent = MathHelper.Round(rs.GetDouble(9), 2);
            Tax = MathHelper.Round(rs.GetDouble(10), 2);
            TaxPercent = MathHelper.Round(rs.GetDouble(11), 2);
            Labor = MathHelper.Round(rs.GetDouble(12), 2);
            LaborPercent = MathHelper.Round(rs.GetDouble(13), 2);
            ExtraLabor = MathHelper.Round(rs.GetDouble(14), 2);
            ExtraLaborPercent = MathHelper.Round(rs.GetDouble(15), 2);
            GrossProfit = MathHelper.Round(rs.GetDouble(16), 2);
            ProfitPercentLaborIncluded = MathHelper.Round(rs.GetDouble(17), 2);
            ProfitPercentMaterialOnly = MathHelper.Round(rs.GetDouble(18), 2);
            ProfitPercentNetSale = MathHelper.Round(rs.GetDouble(19), 2);
        }
        #endregion

        #region sql queries
        private static string BASE_QUERY2 =
            @"SELECT " +
                @" dbo.GetStore([Store_Loc],@C)," +
                @"Sum([Tot_Sales])," +
                @"Sum([MatCharge])," +
                @"Sum([Tot_Sales]) - Sum([SalesTax]) - Sum(A.[MiscTax])," +
                @"Sum([MatGrsCost])," +
                @" Case When Sum([Tot_Sales]) != 0 Then Round(Sum([MatGrsCost])/Sum([Tot_Sales]) * 100,2) Else 0 End," +
                @" Sum([MiscOverHeadCost]) + Sum([Load])," +
                @" Case When Sum([Tot_Sales]) != 0 Then Round((Sum([MiscOverHeadCost]) + Sum([Load]))/Sum([Tot_Sales]) * 100,2) Else 0 End," +
                @"Sum([FreightCost])," +
                @" Case When Sum([Tot_Sales]) != 0 Then Round(Sum([FreightCost])/Sum([Tot_Sales]) * 100,2) Else 0 End," +
                @" Sum([SalesTax]) + Sum(A.[MiscTax]) + Sum([UseTax])," +
                @" Case When Sum([Tot_Sales]) != 0 Then Round((Sum([SalesTax]) + Sum(A.[MiscTax]) + Sum([UseTax]))/Sum([Tot_Sales]) * 100,2) Else 0 End," +
                @" Sum([RegLaborCost])," +
                @" Case When Sum([Tot_Sales]) != 0 Then Round(Sum([RegLaborCost])/Sum([Tot_Sales]) * 100,2) Else 0 End," +
                @" Sum([ExtraLaborCost])," +
                @" Case When Sum([Tot_Sales]) != 0 Then Round(Sum([ExtraLaborCost])/Sum([Tot_Sales]) * 100,2) Else 0 End," +
                @" Sum([Tot_Sales]) -Sum([MatGrsCost]) - Sum([RegLaborCost]) - Sum([ExtraLaborCost]) - Sum([FreightCost]) - Sum([MiscOverHeadCost]) - Sum([Load]) - Sum([SalesTax]) - Sum(A.[MiscTax]) - Sum([UseTax])," +
                @" Case When Round(Sum([Tot_Sales]),2) != 0 Then Round((Sum([Tot_Sales]) - Sum([MatGrsCost]) - Sum([RegLaborCost]) - Sum([ExtraLaborCost]) - Sum([FreightCost]) - Sum([MiscOverHeadCost]) - Sum([Load]) - Sum([SalesTax]) - Sum(A.[MiscTax]) - Sum(UseTax)) / Sum([Tot_Sales])* 100,2) Else -100 End [ProfitPercentLaborIncluded], " +
                @"Case When Round(Sum([MatCharge]),2) != 0 Then Round((Sum([Tot_Sales]) - Sum([MatGrsCost]) - Sum([RegLaborCost]) - Sum([ExtraLaborCost]) - Sum([FreightCost]) - Sum([MiscOverHeadCost]) - Sum([Load]) - Sum([SalesTax]) - Sum(A.[MiscTax]) - Sum([UseTax]) )/Sum([MatCharge]) * 100,2) Else -100 End [ProfitPercentMaterialOnly], " +
                @"Case When Round(Sum([Tot_Sales]) - Sum([SalesTax]) - Sum(A.[MiscTax]),2) != 0 Then Round((Sum([Tot_Sales]) - Sum([MatGrsCost]) - Sum([RegLaborCost]) - Sum([ExtraLaborCost]) - Sum([FreightCost]) - Sum([MiscOverHeadCost]) - Sum([Load]) - Sum([SalesTax]) - Sum(A.[MiscTax]) - Sum([UseTax]) )/(Sum([Tot_Sales]) - Sum([SalesTax]) - Sum(A.[MiscTax])) * 100,2) Else -100 End [ProfitPercentNetSale] " +
                @"From [JobCost] A " +
                @"Join [Header] B On A.[Inv_Num] = B.[Inv_Num] " +
                @"Left Outer Join [GroupDetail] C On B.[SeqNum] = C.[HeaderSeqNum] " +
                @"Left Outer Join [GroupHead] D On C.[GroupHeadSeqNum] = D.[SeqNum] " +
                @"Where A.[Del_Date] Between @P1 AND @P2 AND " +
                @"^Claims ^PartialBilledFlag ^StoreListB " +
                @"Group By dbo.GetStore([Store_Loc],@C)";

        /// <summary>
        /// Grand total query. Each subquery is an aggregate without Group By and so yields one row;
        /// joining them on the constant 'A' gives a single row. That row holds job cost material
        /// gross, the gross material of non-deleted inventory adjustments in the same date range,
        /// and their sum, with isnull turning empty sums into 0. For example, 5000 material and
        /// -200 adjustments give 4800.
        /// </summary>
        private static string BASE_QUERY1 = @"" +
            "Select isnull(MatGrossCost,0),isnull(AdjCost,0), isnull(MatGrossCost,0) + isnull(AdjCost,0) From (" +
            "Select 'A' [JoinField1], Sum([MatGrsCost]) MatGrossCost From [JobCost] A " +
            "Join [Header] B On A.[Inv_Num] = B.[Inv_Num] " +
            "Left Outer Join [GroupDetail] C On B.[SeqNum] = C.[HeaderSeqNum] " +
            "Left Outer Join [GroupHead] D On C.[GroupHeadSeqNum] = D.[SeqNum] " +
            "Where A.[Del_Date] Between @P1 AND @P2 AND  ^Claims ^ListStoreLocA ^PartialBilledFlag) JC " +
            "Join (Select 'A' [JoinField2],Sum([GrossMat]) AdjCost From [InvAdj] Where [Adj_Date] Between @P1 AND @P2 And LogicalDelete = 0 ^2) INVAJ " +
            "On JC.JoinField1 = INVAJ.JoinField2";

        #endregion sql queries

        #region List
        /// <summary>
        /// Returns the per-store rows followed by a "[Com]" total row, or, when Combine is set,
        /// only the total row. If the first query returns nothing, the list is empty and the second
        /// query is skipped.
        /// </summary>
        public static List<JobCostAnalysisSummary> List(JobCostAnalysisSummaryFind inFind)
        {
            List<JobCostAnalysisSummary> LIST = new List<JobCostAnalysisSummary>();
            Dictionary<int, StoreDisplay> dctStore = StoreResolver.GetStoresDct();

            // The new command is also stored on inFind.SqlCommand because BuildFilter works on
            // that property; the using disposes it when this block ends.
            using (SqlCommand aSqlCommand = inFind.SqlCommand = DbLogon.SqlCommand)
            {
                inFind.SqlCommand.CommandText = BASE_QUERY2;

                // @C is added here rather than in ApplyFilters, and only to this command, since
                // BASE_QUERY1 does not reference it.
                SqlHelper.AddWithValue(inFind.SqlCommand, "@C", inFind.Combine);
                inFind.BuildFilter(false);

                using (SqlDataReader reader = inFind.SqlCommand.ExecuteReader())
                {
                    while (reader.Read())
                        LIST.Add(new JobCostAnalysisSummary(reader, dctStore, inFind.Combine));
                }

                inFind.SqlCommand.Parameters.Clear();
            }


            

            List<JobCostAnalysisSummary> LIST1 = new List<JobCostAnalysisSummary>();
            if (LIST.Count > 0)
            {
                // The ten amount fields are summed from the store rows, each value rounded again
                // to two places.
                JobCostAnalysisSummary GT = new JobCostAnalysisSummary();
                foreach (JobCostAnalysisSummary summary in LIST)
                {
                    GT.BookedSales = GT.BookedSales + MathHelper.Round(summary.BookedSales, 2);
                    GT.BookedSalesMaterialOnly = GT.BookedSalesMaterialOnly + MathHelper.Round(summary.BookedSalesMaterialOnly, 2);
                    GT.BookedNetSales = GT.BookedNetSales + MathHelper.Round(summary.BookedNetSales, 2);
                    GT.MaterialCostGross = GT.MaterialCostGross + MathHelper.Round(summary.MaterialCostGross, 2);
                    GT.Overhead = GT.Overhead + MathHelper.Round(summary.Overhead, 2);
                    GT.Freight = GT.Freight + MathHelper.Round(summary.Freight, 2);
                    GT.Tax = GT.Tax + MathHelper.Round(summary.Tax, 2);
                    GT.Labor = GT.Labor + MathHelper.Round(summary.Labor, 2);
                    GT.ExtraLabor = GT.ExtraLabor + MathHelper.Round(summary.ExtraLabor, 2);
                    GT.GrossProfit = GT.GrossProfit + MathHelper.Round(summary.GrossProfit, 2);
                }
                // Percentages come from the totals, not from averaging store percentages. Stores
                // with booked sales of 1000 and 3000 and material cost of 400 and 1500 give 1900 /
                // 4000 = 47.5%, while their own 40% and 50% would average to 45%.
                GT.MaterialCostGrossPercent = MathHelper.Round((GT.MaterialCostGross / GT.BookedSales) * 100, 2);
                GT.OverheadPercent = MathHelper.Round((GT.Overhead / GT.BookedSales) * 100, 2);
                GT.FreightPercent = MathHelper.Round((GT.Freight / GT.BookedSales) * 100, 2);
                GT.TaxPercent = MathHelper.Round((GT.Tax / GT.BookedSales) * 100, 2);
                GT.LaborPercent = MathHelper.Round((GT.Labor / GT.BookedSales) * 100, 2);
                GT.ExtraLaborPercent = MathHelper.Round((GT.ExtraLabor / GT.BookedSales) * 100, 2);
                GT.ProfitPercentLaborIncluded = MathHelper.Round((GT.GrossProfit / GT.BookedSales) * 100, 2);
                GT.ProfitPercentMaterialOnly = MathHelper.Round((GT.GrossProfit / GT.BookedSalesMaterialOnly) * 100, 2);
                GT.ProfitPercentNetSale = MathHelper.Round((GT.GrossProfit / GT.BookedNetSales) * 100, 2);

                // Double division by zero does not throw, so the divisions above run first and
                // only the three profit percentages are then replaced with -100 on a zero divisor,
                // matching BASE_QUERY2's Else -100.
                if (GT.BookedSales == 0)
                    GT.ProfitPercentLaborIncluded = -100;

                if (GT.BookedSalesMaterialOnly == 0)
                    GT.ProfitPercentMaterialOnly = -100;

                if (GT.BookedNetSales == 0)
                    GT.ProfitPercentNetSale = -100;

                // With Combine, the total row takes its caption from the first store row.
                if (inFind.Combine)
                    GT.StoreCaptionLong = LIST[0].StoreCaptionLong;

                LIST1.Add(GT);
            }


            // Runs only when a total row exists. BuildFilter is called again on the fresh command
            // so BASE_QUERY1's own placeholders are replaced and @P1, @P2 and the store parameters
            // are added anew.
            if (LIST1.Count == 1)
            {
                using (SqlCommand aSqlCommand = inFind.SqlCommand = DbLogon.SqlCommand)
                {
                    inFind.SqlCommand.CommandText = BASE_QUERY1;

                    inFind.BuildFilter(false);

                    using (SqlDataReader reader = inFind.SqlCommand.ExecuteReader())
                    {
                        // The query yields one row; if more arrived, the last one's values would
                        // remain.
                        while (reader.Read())
                        {
                            LIST1[0].TotalGrossMaterialForBooked = MathHelper.Round(reader.GetDouble(0), 2);
                            LIST1[0].TotalAdjustments = MathHelper.Round(reader.GetDouble(1), 2);
                            LIST1[0].TotalGrossMaterialCost = MathHelper.Round(reader.GetDouble(2), 2);
                        }
                    }
                }
            }


            // Combine returns only the total row and drops the per-store rows; otherwise the total
            // is appended last under the caption "[Com]".
            if (inFind.Combine)
                LIST = LIST1;
            else
            {
                if (LIST != null && LIST1.Count == 1)
                {
                    LIST1[0].StoreCaptionLong = "[Com]";
                    LIST.Add(LIST1[0]);
                }
            }


            return LIST;
        }
        #endregion List
    }

    public class JobCostAnalysisSummaryFind : AbstractReportFindFilter
    {
        #region DataMembers

        protected override string RefreshListColumn => null;

        public ValueRange<Date> Date
        { get; set; }

        /// <summary>
        /// Null means no store restriction; otherwise both queries are limited to these store
        /// codes.
        /// </summary>
        public List<int> Stores
        { get; set; }

        public ClaimsToIncludeFlag Claims
        { get; set; }

        public JobcostPercentBilledFlag JobcostPercentBilled
        { get; set; }

        public bool Combine
        { get; set; }
        #endregion Data members

        #region Constructors
        public JobCostAnalysisSummaryFind()
        {
            Reset();
        }
        #endregion Constructors

        #region BuildFilter
        /// <summary>
        /// Every placeholder is replaced whether or not the current query contains it, so one
        /// method serves both queries; replacing absent text changes nothing. CommandText must
        /// already hold the query. Date parameters are added only when Date is not null.
        /// </summary>
        protected override void ApplyFilters()
        {
            if (Date != null)
            {
                SqlHelper.AddWithValue(SqlCommand, "@P1", Date.From);
                SqlHelper.AddWithValue(SqlCommand, "@P2", Date.To);
                FilterActive = true;
            }

            // BASE_QUERY1 restricts job costs on A.Store_Loc and adjustments on Store_Loc; with no
            // store list both placeholders are removed.
            if (Stores == null)
            {
                SqlCommand.CommandText = SqlCommand.CommandText.Replace("^ListStoreLocA", "");
                SqlCommand.CommandText = SqlCommand.CommandText.Replace("^2", "");
            }
            else
            {
                SqlCommand.CommandText = SqlCommand.CommandText.Replace("^ListStoreLocA", " AND A.Store_Loc in @P3");
                this.AddInClauseInline("@P3", Stores, true);
                SqlCommand.CommandText = SqlCommand.CommandText.Replace("^2", " AND Store_Loc in @P4");
                this.AddInClauseInline("@P4", Stores, true);
            }

            // BASE_QUERY2 restricts on the header's B.Store rather than the job cost location.
            if (Stores == null)
                SqlCommand.CommandText = SqlCommand.CommandText.Replace("^StoreListB", "");
            else
            {
                SqlCommand.CommandText = SqlCommand.CommandText.Replace("^StoreListB", " AND B.Store in @P3");
                this.AddInClauseInline("@P3", Stores, true);
            }

            // Claims only keeps Inv_Type 'L', Exclude keeps '' and 'O', and Include keeps all
            // three; an unlisted flag value acts like ClaimsOnly.
            switch (Claims)
            {
                case ClaimsToIncludeFlag.ClaimsOnly:
                    SqlCommand.CommandText = SqlCommand.CommandText.Replace("^Claims", " B.[Inv_Type] = 'L' ");
                    break;
                case ClaimsToIncludeFlag.Exclude:
                    SqlCommand.CommandText = SqlCommand.CommandText.Replace("^Claims", " B.[Inv_Type] in ('','O') ");
                    break;
                case ClaimsToIncludeFlag.Include:
                    SqlCommand.CommandText = SqlCommand.CommandText.Replace("^Claims", " B.[Inv_Type] in ('','O','L') ");
                    break;
                default:
                    SqlCommand.CommandText = SqlCommand.CommandText.Replace("^Claims", " B.[Inv_Type] = 'L' ");
                    break;
            }

            // Jobs in a partial-bill group are dropped, kept or kept alone. Jobs with no group
            // have a null PartialBillGroup and count as not partial-billed. An unlisted flag value
            // acts like the exclusion.
            switch (JobcostPercentBilled)
            {
                case JobcostPercentBilledFlag.ExcludePercent_PartialBilled:
                    SqlCommand.CommandText = SqlCommand.CommandText.Replace("^PartialBilledFlag", " AND (d.PartialBillGroup = 0 or d.PartialBillGroup is null) ");
                    break;

                case JobcostPercentBilledFlag.IncludePercent_PartialBilled:
                    SqlCommand.CommandText = SqlCommand.CommandText.Replace("^PartialBilledFlag", "");
                    break;
                case JobcostPercentBilledFlag.Percent_PartialBilledOnly:
                    SqlCommand.CommandText = SqlCommand.CommandText.Replace("^PartialBilledFlag", " AND d.PartialBillGroup = 1 ");
                    break;
                default:
                    SqlCommand.CommandText = SqlCommand.CommandText.Replace("^PartialBilledFlag", " AND (d.PartialBillGroup = 0 or d.PartialBillGroup is null) ");
                    break;
            }

            // Set whatever the settings are, since placeholder replacement always happens.
            FilterActive = true;
        }
        #endregion BuildFilter

        #region Reset
        /// <summary>
        /// Defaults: all stores, an empty date range, per-store output, partial-billed groups
        /// excluded and claims only. The constructor calls this, so a new filter starts with these
        /// values.
        /// </summary>
        public override void Reset()
        {
            Stores = null;

            Date = new ValueRange<Date>();
            Combine = false;

            JobcostPercentBilled = JobcostPercentBilledFlag.ExcludePercent_PartialBilled;
            Claims = ClaimsToIncludeFlag.ClaimsOnly;
        }
        #endregion Reset

    }
}
