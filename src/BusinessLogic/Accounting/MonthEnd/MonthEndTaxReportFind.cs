/*
 * Builds the SQL for the month-end sales tax report in two stages. ApplyFilters first fills a temp
 * table with the orders in scope: unpaid-tax orders by default, paid-tax orders for the history
 * report. It stamps each order with a PayTaxWhen rule, taken from the County table by
 * progressively looser location matches and then from the store. It then replaces CommandText with
 * the report SELECT, which joins that temp table, keeps only rows that got a rule, and appends
 * date and store conditions. The temp-table statements run at once, but the final SELECT is left
 * in SqlCommand unexecuted, so SqlCommand must be set before ApplyFilters.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.Accounting.MonthEnd {
    #region MonthEndTaxReportFind

    public class MonthEndTaxReportFind : AbstractReportFindFilter {
        /// <summary>
        /// Reset runs here so a new filter starts with the same defaults as a reused one: Print
        /// mode, no report date, no history range and an empty store list.
        /// </summary>
        public MonthEndTaxReportFind() { Reset(); }
        public Date ReportDate { get; set; }
        /// <summary>
        /// Only read in PrintHistory mode, where it bounds DateTaxPaid; ReportDate and Stores are
        /// not applied in that mode.
        /// </summary>
        public ValueRange<Date> HistoryDateRange { get; set; }
        public List<int> Stores { get; set; }
        public bool CombineStores { get; set; }
        public MonthEndTaxReportType ReportType { get; set; }
        public override void Reset() {
            ReportDate = null;
            HistoryDateRange = new ValueRange<Date>();
            Stores = new List<int>();
            CombineStores = false;
            ReportType = MonthEndTaxReportType.Print;
        }
        protected override void ApplyFilters() {
            // The temp table holds one row per unpaid-tax order (paid-tax order for history)
            // together with the rule that decides when its tax is due.
            string joinTableName = SqlHelper.CreateTempTableName("MonthEndTaxReport", true);

            #region query filter table

            // PayTaxWhen starts as an empty string so the updates below can treat '' as "no rule
            // found yet". DISTINCT collapses repeated Header/JobCost matches to one row per
            // distinct order and job location.
            SqlCommand.CommandText = $"SELECT DISTINCT A.[Inv_Num],B.[Store_Loc], A.[Del_Date],[Grand_Inv_Total],[Balance],B.[Job_City],B.[Job_State],B.[Job_Zip],'' PayTaxWhen INTO {joinTableName}" +
                $" FROM [Header] A JOIN [JobCost] B ON A.[Inv_Num]=B.[Inv_Num] AND A.[Inv_Type] IN ('', 'L', 'O')" +
                (ReportType != MonthEndTaxReportType.PrintHistory ? " WHERE B.[DateTaxPaid]=''" : " WHERE B.[DateTaxPaid]!=''");
            SqlHelper.ExecuteNonQuery(SqlCommand);

            // The county lookups run from most to least specific: city, state and zip; then city
            // and zip; then city and state; then city alone. Each pass only touches rows still
            // empty, so the first match wins. For example, a job with a blank state but a city and
            // zip found in County skips this pass and is filled by the next one.
            SqlCommand.CommandText = $"UPDATE {joinTableName} SET [PayTaxWhen]=B.[PayTaxWhen] FROM {joinTableName} A JOIN [County] B ON A.[Job_City]=B.[Job_City] AND A.[Job_State]=B.[Job_State] AND A.[Job_Zip] = B.[ZipCode] WHERE A.[Job_State]!='' AND A.[Job_Zip]!='' AND A.[PayTaxWhen]=''";
            SqlHelper.ExecuteNonQuery(SqlCommand);

            SqlCommand.CommandText = $"UPDATE {joinTableName} SET [PayTaxWhen]=B.[PayTaxWhen] FROM {joinTableName} A JOIN [County] B ON A.[Job_City]=B.[Job_City] AND A.[Job_Zip]=B.[ZipCode] WHERE A.[Job_Zip]!='' AND A.[PayTaxWhen]=''";
            SqlHelper.ExecuteNonQuery(SqlCommand);

            SqlCommand.CommandText = $"UPDATE {joinTableName} SET [PayTaxWhen]=B.[PayTaxWhen] FROM {joinTableName} A JOIN [County] B ON A.[Job_City]=B.[Job_City] AND A.[Job_State]=B.[Job_State] WHERE A.[Job_State]!='' AND A.[PayTaxWhen]=''";
            SqlHelper.ExecuteNonQuery(SqlCommand);

            SqlCommand.CommandText = $"UPDATE {joinTableName} SET [PayTaxWhen]=B.[PayTaxWhen] FROM {joinTableName} A JOIN [County] B On A.[Job_City] = B.[Job_City] WHERE A.[PayTaxWhen]=''";
            SqlHelper.ExecuteNonQuery(SqlCommand);

            // Rows that no county matched fall back to the rule on their order's store.
            SqlCommand.CommandText = $"UPDATE {joinTableName} SET [PayTaxWhen]=B.[PayTaxWhen] FROM {joinTableName} A JOIN [Store] B ON A.[Store_Loc]=B.[STORE] JOIN [JobCost] C ON A.[Inv_Num]=C.[Inv_Num] WHERE A.[PayTaxWhen]=''";
            SqlHelper.ExecuteNonQuery(SqlCommand);

            // When sales tax is kept by store, this update has no empty-rule condition, so the
            // store's rule overwrites every county match made above.
            if( DbLogon.SystemConfiguration.OrderEntry.SalesTaxByStore ) {
                SqlCommand.CommandText = $"UPDATE {joinTableName} SET [PayTaxWhen]=B.[PayTaxWhen] FROM {joinTableName} A JOIN [Store] B On A.[Store_Loc]=B.[STORE]";
                SqlHelper.ExecuteNonQuery(SqlCommand);
            }

            #endregion

            // For TaxMethod 'L' the material costs come from the summed CustLine use-tax lines
            // (cost times quantity), negated when the order is voided. Other methods use the
            // JobCost totals, and COALESCE turns a missing value into 0. Example: lines of 10 x 3
            // and 5 x 2 give 40, or -40 on a voided order. The inner join on the temp table drops
            // orders whose rule stayed empty, and WHERE 1=1 lets every later clause start with
            // AND.
            SqlCommand.CommandText = "SELECT A.[Store_Loc],A.[Inv_Num],B.[Inv_Date],A.[Del_Date],A.[SalesTaxBase],A.[SalesTax],A.[SalesTaxBase] * A.[SalesTaxPerc] AS [SalesTaxEstimatedDue],A.[Tot_Sales] - A.[SalesTaxBase] - A.[SalesTax] - A.[MiscTax] AS [NonTaxAmount],A.[MiscTaxBase],A.[MiscTax],A.[MiscTaxBase] * A.[MiscTaxPerc][MiscTaxEstimatedDue],A.[Tot_Sales],B.[Cust_Name],COALESCE(CASE When A.[TaxMethod] = 'L' Then CASE When B.[Voided] = 0 Then[LineCost].[NetCost] Else - 1 * [LineCost].[NetCost] End Else A.[MatNetCost] End, 0.0) AS [MatNetCost], A.[UseTax], COALESCE(CASE When A.[TaxMethod] = 'L' Then  CASE When B.[Voided] = 0 Then[LineCost].[GrossCost] Else - 1 * [LineCost].[GrossCost] End Else A.[MatGrsCost] End, 0.0) AS [MatGrsCost],B.[Cust_Zip],A.[Job_Zip],A.[Job_City],B.[Job_County],A.[Job_State],IsNull(D.[Description], ''),IsNull(C.[CertificateNumber], ''),IsNull(C.[ExpirationDate], ''),E.[PayTaxWhen],B.[Tax_Status],B.[Balance],B.[Grand_Inv_Total],B.[Voided],A.[UseTaxNet] " +
                                   "FROM [JobCost] A " +
                                   "JOIN Header B On A.Inv_Num = B.Inv_Num AND B.Inv_Type in ('', 'O', 'L') " +
                                   "LEFT OUTER JOIN [Certification] C " +
                                   "ON B.[TaxCertSeqNum] = C.[SeqNum] " +
                                   "LEFT OUTER JOIN [CertificationType] D ON D.[SeqNum] = C.[CertificationType] " +
                                   $"JOIN {joinTableName} E ON E.[Inv_Num] = A.[Inv_Num] AND E.[PayTaxWhen] != '' " +
                                   "LEFT OUTER JOIN (Select[Inv_Num], Sum([Net_Cost] * [Qty]) NetCost, Sum([Grs_Cost] * [Qty]) GrossCost FROM [CustLine] Where[UseTaxLine] = 1 GROUP BY [Inv_Num]) [LineCost] " +
                                   "ON [LineCost].Inv_Num = A.[Inv_Num] " +
                                   "WHERE 1=1 ";
            if( ReportType != MonthEndTaxReportType.PrintHistory ) {
                SqlCommand.CommandText += " AND B.Inv_Type IN ('','O','L') AND A.[DateTaxPaid]='' AND B.[Tax_Status]!='' AND A.[Tax_Status]=B.[Tax_Status]";
                if( ReportDate != null ) {
                    // Rule 'D' is due once the order is delivered by month end. Rule 'P' needs
                    // delivery by month end, a paid date by month end and a settled balance after
                    // rounding to cents: either a total of zero or more with a balance of zero or
                    // less, or a negative total with a balance of zero or more. Example: a total
                    // of 100 with balance 0 is due; the same total with balance 20 is not. @P1 is
                    // the earliest system date, so the range has no real lower bound. Without a
                    // ReportDate no due-date test is added.
                    SqlCommand.CommandText += " AND ((E.[PayTaxWhen]='D' AND A.[Del_Date] Between @P1 AND @P2) OR (E.[PayTaxWhen] = 'P' AND A.[Del_Date] != '' AND A.[Del_Date] <= @P2 AND B.[Date_Paid] Between @P1 AND @P2 AND ((Round(B.[Balance],2) <= 0 AND Round(B.[Grand_Inv_Total],2) >= 0) OR (Round(B.[Balance],2) >= 0 AND Round(B.[Grand_Inv_Total],2) < 0) OR (Round(B.[Balance],2) = 0 AND Round(B.[Grand_Inv_Total],2) = 0))))";
                    SqlHelper.AddWithValue(SqlCommand, "@P1", Date.MinZenlavoDate);
                    SqlHelper.AddWithValue(SqlCommand, "@P2", Date.LastDayOfMonth(ReportDate));
                }
                ApplyFilteredStores("A.[Store_Loc]", Stores, StoreVisibleType.All);
            } else {
                // History rows are filtered only by when the tax was marked paid; the tax-status
                // and store conditions of the other modes do not apply.
                AddRangeClause("A.[DateTaxPaid]", HistoryDateRange, false);
            }
        }
    }

    #endregion
}
