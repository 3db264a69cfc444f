/*
 * Builds a per-supplier purchase report from the ActsPay table that compares a one-year window
 * ending at a given date with the year just before it. List first computes both date windows. It
 * then runs one SQL query that joins current-window totals to a grouped subquery of prior-window
 * totals. Each result row becomes an instance through the private reader constructor, whose column
 * ordinals follow the query's SELECT list.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

using NLog;

using Zenlavo.Utility;

namespace Zenlavo.Model.Find
{
    public class APPurchasesForLastYear
    {
        #region Property
        private static readonly Logger LOG = LogManager.GetLogger(typeof(APPurchasesForLastYear).FullName);

        public String Supplier { get; set; }
        public Double Past12MonthsTotalAP { get; set; }
        public Double Past12MonthsTotalDiscounts { get; set; }
        public Double Past12MonthsTotalAmountDue { get; set; }
        public Double YearBeforeTotalAP { get; set; }
        public Double YearBeforeTotalDiscounts { get; set; }
        public Double YearBeforeTotalAmountDue { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Leaves Supplier empty and every total at zero, for an instance built without a query
        /// row.
        /// </summary>
        public APPurchasesForLastYear()
        {
            this.Supplier = "";
            this.Past12MonthsTotalAP = 0.0;
            this.Past12MonthsTotalDiscounts = 0.0;
            this.Past12MonthsTotalAmountDue = 0.0;
            this.YearBeforeTotalAP = 0.0;
            this.YearBeforeTotalDiscounts = 0.0;
            this.YearBeforeTotalAmountDue = 0.0;
        }

        /// <summary>
        /// Reads ordinals 0 through 6 in SELECT-list order: supplier, then current amount,
        /// discounts and amount due, then the same three prior-year figures. Reordering the query's
        /// columns requires changing these indexes too.
        /// </summary>
        private APPurchasesForLastYear(SqlDataReader rs)
        {
            this.Supplier = rs.GetString(0);
            this.Past12MonthsTotalAP = rs.GetDouble(1);
            this.Past12MonthsTotalDiscounts = rs.GetDouble(2);
            this.Past12MonthsTotalAmountDue = rs.GetDouble(3);
            this.YearBeforeTotalAP = rs.GetDouble(4);
            this.YearBeforeTotalDiscounts = rs.GetDouble(5);
            this.YearBeforeTotalAmountDue = rs.GetDouble(6);
        }
        #endregion

        #region Method
        /// <summary>
        /// inTestingEndingDate fixes the end of the current window so results can be reproduced;
        /// when it is null, the window ends at Date.Now.
        /// </summary>
        public static List<APPurchasesForLastYear> List(Date inTestingEndingDate = null)
        {
            List<APPurchasesForLastYear> apPurchasesForLastYearList = new List<APPurchasesForLastYear>();
            ValueRange<Date> valueRange = new ValueRange<Date>();
            ValueRange<Date> valueRangeYearBefore = new ValueRange<Date>();
            if (inTestingEndingDate == null)
            {
                inTestingEndingDate = Date.Now;
            }

            valueRange.To = inTestingEndingDate;
            valueRange.From = Date.YearAgo(valueRange.To);

            // The earlier window ends one day before the current one starts, so with SQL's
            // inclusive BETWEEN the From day is counted only in the current window.
            valueRangeYearBefore.To = new Date(valueRange.From).AddDays(-1);
            valueRangeYearBefore.From = Date.YearAgo(valueRangeYearBefore.To);

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // Each invoice row is rounded to two places before summing. Example:
                    // Discountable 100, Non_Disc 20, Disc_Rate 0.02 gives amount 120.00, discounts
                    // 2.00 and amount due 118.00. Suppliers with no prior-year rows get 0 through
                    // ISNULL. Only suppliers with RollInventory or ItemInventory rows in the
                    // current window appear, ordered by unrounded current amount, largest first.
                    command.CommandText = "Select A.Supplier, Round(Sum(Round(A.Discountable+A.Non_Disc,2)),2) CurrentAmount, Round(Sum(Round(A.Discountable*A.Disc_Rate,2)),2) Discounts, Round(Sum(Round(A.Discountable+A.Non_Disc,2)),2) - Round(Sum(Round(A.Discountable*A.Disc_Rate,2)),2) AmountDue, ISNULL(max(PastYearAmt), 0) PastYearAmount, ISNULL(max(PastYearAgoDiscounts), 0) PastYearAgoDiscounts, ISNULL(max(PastYearAmountDue), 0) PastYearAmountDue From ActsPay A  Left Outer Join (Select B.Supplier,Round(Sum(Round(B.Discountable+B.Non_Disc,2)),2) PastYearAmt, Round(Sum(Round(B.Discountable*B.Disc_Rate,2)),2) PastYearAgoDiscounts, Round(Sum(Round(B.Discountable+B.Non_Disc,2)),2) - Round(Sum(Round(B.Discountable*B.Disc_Rate,2)),2) PastYearAmountDue From ActsPay B Where Inv_Date Between @P3 AND @P4 Group By B.Supplier) LastYear On A.Supplier = LastYear.Supplier Where A.Inv_Date Between @P1 AND @P2 AND A.Supplier In (Select Supplier From RollInventory Where Inv_Date Between @P1 AND @P2 UNION  Select Supplier From ItemInventory Where Inv_Date Between @P1 AND @P2) Group By A.Supplier Order By Sum(A.Discountable+A.Non_Disc) Desc ";
                    // @P1 and @P2 bound the current window for both the main query and the
                    // inventory subqueries; @P3 and @P4 bound only the prior-year subquery.
                    SqlHelper.AddWithValue(command, "@P1", valueRange.From);
                    SqlHelper.AddWithValue(command, "@P2", valueRange.To);
                    SqlHelper.AddWithValue(command, "@P3", valueRangeYearBefore.From);
                    SqlHelper.AddWithValue(command, "@P4", valueRangeYearBefore.To);

                    using (SqlDataReader resultSet = command.ExecuteReader())
                    {
                        while (resultSet.Read())
                        {
                            apPurchasesForLastYearList.Add(new APPurchasesForLastYear(resultSet));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, including one raised partway through reading rows, replaces
                // whatever was collected with an empty list. A failure and a period with no
                // matching suppliers therefore both return an empty list.
                apPurchasesForLastYearList = new List<APPurchasesForLastYear>();
            }

            return apPurchasesForLastYearList;
        }
        #endregion
    }
}
