/*
 * Holds the filter for the month-end accrued labor report and builds its SQL. Reset clears it to
 * no date, an empty store list and separate stores. ApplyFilters writes the fixed SELECT into the
 * shared SqlCommand, adds a store IN clause and binds @Date to the last day of the chosen month.
 * FilterActive, which MonthEndAccruedLabor.Query checks before executing, is set true only when a
 * Date is present.
 */
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace Zenlavo.BusinessLogic.Accounting.MonthEnd
{
    public class MonthEndAccruedLaborFind : AbstractReportFindFilter
    {
        #region --- Constructors -------------------------------------------------
        /// <summary>
        /// Calling Reset here means a new find starts with a null date and an empty, non-null store
        /// list.
        /// </summary>
        public MonthEndAccruedLaborFind()
        {
            Reset();
        }
        #endregion

        #region --- Properties -------------------------------------------------
        /// <summary>
        /// Any day of the month may be set; ApplyFilters moves it to that month's last day.
        /// </summary>
        public Date Date { get; set; }
        #endregion

        public List<int> Stores { get; set; }
        /// <summary>
        /// Passed through to store caption resolution for each row rather than into the SQL.
        /// </summary>
        public bool CombineStores { get; set; }

        #region --- Methods -------------------------------------------------
        public override void Reset()
        {
            Date = null;
            Stores = new List<int>();
            CombineStores = false;
        }

        protected override void ApplyFilters()
        {
            SqlCommand.CommandText = @"SELECT A.[Store]," +// 0 -> Store
                                        "ISNULL(C.[Description], '')," +// 1 -> BillingGroupDescription
                                        "A.[Cust_Name]," +// 2 -> SoldTo
                                        "A.[JobNumber]," +// 3 -> JobNumber
                                        "A.[Inv_Num]," +// 4 -> OrderNumber
                                        "A.[Inv_Date]," +// 5 -> OrderDate
                                        "A.[Prom_Date]," +// 6 -> EstimatedDeliveryDate
                                        "D.[Install_Date]," +// 7 -> InstallDate
                                        "D.[FirstName]," +// 8 -> ProviderFirstName
                                        "D.[LastName]," +// 9 -> ProviderLastName
                                        "D.[Pr_Code]," +//10 -> ProductCode
                                        "D.[Style]," +//11 -> Style
                                        "D.[StyleNum]," +//12 -> StyleNumber
                                        "0.0, " +//13 -> Amount
                                        "D.[ProvRateSeqNum]," +//14 -> ProvRateSeqNum
                                        "D.[OTRate]," +//15 -> OTRate
                                        "D.[Rate]," +//16 -> Rate
                                        "D.[DTRate]," +//17 -> DTRate
                                        "D.[Pay_Type]," +//18 -> PayType
                                        "D.[MiscEarn]," +//19 -> MiscEarnings
                                        "D.[RegHours]," +//20 -> RegularHours
                                        "D.[OvrHours]," +//21 -> OvertimeHours
                                        "D.[DoubHours]," +//22 -> DoubleTimeHours
                                        "D.[QtyInstalled] " +//23 -> QtyInstalled
                                        @"FROM dbo.[Header] A WITH(NOLOCK) " +
                                        @"LEFT OUTER JOIN dbo.[GroupDetail] B WITH(NOLOCK) ON A.[SeqNum]=B.[HeaderSeqNum] " +
                                        @"LEFT OUTER JOIN dbo.[GroupHead] C WITH(NOLOCK) ON B.[GroupHeadSeqNum]=C.[SeqNum] " +
                                        @"JOIN dbo.[Installer] D WITH(NOLOCK) ON A.[Inv_Num] = D.[Inv_Num] " +
                                        @"WHERE A.[ERRM]=1 AND A.[Inv_Type] IN (' ','L') " +
                                        @"AND A.[Cust_Name] NOT LIKE '%**VOID**' " +
                                        @"AND D.[DoNotAccrue]=0 " +
                                        @"AND ((D.[Date_Paid]='' AND [Install_Date]<=@Date) " +
                                        @" OR (D.[Date_Paid]>@Date AND [Install_Date]<=@Date))";

            //Location
            if (Stores != null)
            {
                // Stores is non-null after Reset, so this clause is added even for an empty list
                // unless a caller sets Stores to null.
                SqlHelper.AddSqlInClause(SqlCommand, "@S", "A.[Store]", Stores, true, false);
            }

            //Date
            if (Date != null)
            {
                // Example: a Date on the 10th of a 31-day month binds @Date to the 31st, so
                // installs through the month end are counted.
                SqlHelper.AddWithValue(SqlCommand, "@Date", Date.LastDayOfMonth(Date));
                FilterActive = true;
            }
            else
            {
                // Without a date the command text is still set, but Query will not execute it.
                FilterActive = false;
            }
        }
        #endregion
    }
}
