/*
 * Holds the options for both month-end WIP queries and appends their conditions. Every type except
 * Labor gets the shared WIP tests on header A and line D, then one type-specific pair chosen by
 * ReportType. Labor gets neither, because its query carries its own. The store filter and the
 * month-end @Date value apply to all types.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.Accounting.MonthEnd {
    public class MonthEndWIPReportFind : AbstractReportFindFilter {

        public WIPReportType ReportType { get; set; }
        public Date Date { get; set; }
        public List<int> Stores { get; set; }
        public bool CombineStores { get; set; }

        public MonthEndWIPReportFind() {
            Reset();
        }

        public override void Reset() {
            ReportType = WIPReportType.Unknown;
            Date = null;
            Stores = new List<int>();
            CombineStores = false;
        }

        protected override void ApplyFilters() {
            // Stays true unless the switch falls to its default, which includes Unknown, the value
            // Reset sets.
            bool typeKnown = true;
            if( ReportType != WIPReportType.Labor ) {
                SqlCommand.CommandText += " AND A.[ERRM] = 1";
                SqlCommand.CommandText += " AND A.[Inv_Type] In (' ','L')";
                // A line counts as in progress when its delivery ticket is dated on or before
                // month end but the order has no delivery date or one after month end.
                SqlCommand.CommandText += " AND D.[DelTktDate] <> '' AND D.[DelTktDate] <= @Date";
                SqlCommand.CommandText += " AND (A.[Del_Date] = '' OR A.[Del_Date] > @Date)";
                SqlCommand.CommandText += " AND A.[Voided] = 0";

                switch( ReportType ) {
                    case WIPReportType.Material:
                        SqlCommand.CommandText += " AND dbo.InvType(D.[Pr_Code]) In ('R','I')";
                        // In LIKE, [%] matches a literal percent sign, so this excludes styles
                        // ending in a digit, '%' and ' BILLING', such as '50% BILLING'. The
                        // percent-billed cases below select exactly those styles.
                        SqlCommand.CommandText += " AND D.[Style] NOT LIKE '%[0-9][%] BILLING'";
                        FilterActive = true;
                        break;
                    case WIPReportType.MaterialPercentBilled:
                        SqlCommand.CommandText += " AND dbo.InvType(D.[Pr_Code]) In ('R','I')";
                        SqlCommand.CommandText += " AND D.[Style] LIKE '%[0-9][%] BILLING'";
                        FilterActive = true;
                        break;
                    case WIPReportType.LaborPercentBilled:
                        SqlCommand.CommandText += " AND dbo.InvType(D.[Pr_Code]) = 'S'";
                        SqlCommand.CommandText += " AND D.[Style] LIKE '%[0-9][%] BILLING'";
                        FilterActive = true;
                        break;
                    default:
                        FilterActive = false;
                        typeKnown = false;
                        break;
                }
            }
            // Added for every type, including Labor and the default case.
            ApplyFilteredStores("A.Store", Stores, StoreVisibleType.All);

            // Every query uses @Date, so with no date the filter is turned off and no query runs.
            // An unknown type from the switch above also keeps the filter off.
            if( Date != null ) {
                // Bound to the last day of the chosen month, so any date within one month yields
                // the same report.
                SqlHelper.AddWithValue(SqlCommand, "@Date", Date.LastDayOfMonth(Date));
                FilterActive = typeKnown;
            } else {
                FilterActive = false;
            }
        }

    }

}
