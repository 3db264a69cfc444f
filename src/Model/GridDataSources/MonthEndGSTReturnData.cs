/*
 * Groups a month-end GST return's detail rows with its Canada and other summaries; every member
 * starts null until a caller fills it.
 */
using System.Collections.Generic;

namespace Zenlavo.Model.GridDataSources
{
    public class MonthEndGSTReturnData
    {
        public List<MonthEndGSTDataRow> MonthEndGSTDataRows { get; set; }
        public CanadaGSTSummary CanadaGSTSummary { get; set; }
        public OtherGSTSummary OtherGSTSummary { get; set; }

        public MonthEndGSTReturnData()
        {
            MonthEndGSTDataRows = null;
            this.CanadaGSTSummary = null;
            this.OtherGSTSummary = null;
        }
    }
}
