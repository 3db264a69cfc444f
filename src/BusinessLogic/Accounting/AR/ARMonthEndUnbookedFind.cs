/*
 * Filters the month-end unbooked report by a month date, a store list and a combine-stores flag,
 * applied to the SqlCommand that the caller assigns. ApplyFilters switches FilterActive on only
 * when the store filter is applied, and keeps it on only when Date is set, in which case it binds
 * @EndDate to the last day of that month.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System.Collections.Generic;

namespace Zenlavo.BusinessLogic.Accounting.AR
{
    [JsonObject]
    public class ARMonthEndUnbookedFind : AbstractReportFindFilter
    {
        [JsonConstructor]
        public ARMonthEndUnbookedFind() : base()
        {
            Reset();
        }
        #region properties
        [JsonProperty]
        public Date Date { get; set; }

        [JsonProperty]
        public List<int> Stores { get; set; }

        [JsonProperty]
        public bool CombineStores { get; set; }
        #endregion

        #region public methods
        public override void Reset()
        {
            Date = null;
            Stores = new List<int>();
            CombineStores = false;
            FilterActive = false;
        }
        #endregion

        #region protected methods         
        override protected void ApplyFilters()
        {
            if (ApplyFilteredStoresInline("@STORE", Stores, StoreVisibleType.All))
            {
                FilterActive = true;
            }
            if (FilterActive)
            {
                // Any day in a month binds @EndDate to that month's last day. A null Date clears
                // FilterActive, and the row query then skips execution.
                if (Date != null) { SqlHelper.AddWithValue(SqlCommand, "@EndDate", Date.LastDayOfMonth(Date)); FilterActive = true; } else FilterActive = false;
            }
        }
        #endregion
    }
}
