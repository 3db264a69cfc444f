/*
 * Carries the month-end report filter's Stores and ReportDate through JSON; the constructor copies
 * them from a filter, and GetModel builds a new filter from them. ReportSelection and
 * CombineStores are not carried, so GetModel returns them at their Reset values.
 */
using System.Collections.Generic;
using Newtonsoft.Json;


namespace Zenlavo.Model.Find
{
    [JsonObject]
    public class MonthEndInventoryBalanceReportFindJsonModel
    {
        [JsonConstructor]
        private MonthEndInventoryBalanceReportFindJsonModel() { }

        [JsonProperty] 
        public List<int> Stores { get; set; }

        [JsonProperty] 
        public Zenlavo.Model.Types.Date ReportDate {get; set;}

        public MonthEndInventoryBalanceReportFindJsonModel(MonthEndInventoryBalanceReportFind filter)
            : this()
        {
            // A null filter leaves both properties null.
            if (filter != null)
            {
                this.Stores = filter.Stores;
                this.ReportDate = filter.ReportDate;
            }
        }

        public MonthEndInventoryBalanceReportFind GetModel()
        {
            return new MonthEndInventoryBalanceReportFind
            {
                Stores = Stores,
                ReportDate = ReportDate

            };
        }
    }
}
