/*
 * Holds the settings for one job-costing action on an order: which action, the order number and
 * date, mode flags, and optional gross-profit percent ranges overall and for material and labor.
 */
using System;
using Zenlavo.Model.Types;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Find;

namespace Zenlavo.BusinessLogic.OrderEntry
{
    public class JobCostParameters
    {
        public JobCostAction Action { get; set; }
        public string OrderNumber { get; set; }
        public Zenlavo.Model.Types.Date JobCostDate { get; set; }
        public bool Express { get; set; }
        public bool Batch { get; set; }
        public bool AllLinesDelivered { get; set; }
        public ValueRange<double> GrossProfitPercentRange { get; set; }
        public ValueRange<double> GrossProfitPercentRangeMaterial { get; set; }
        public ValueRange<double> GrossProfitPercentRangeLabor { get; set; }

        /// <summary>
        /// Defaults to the pre-job-cost action with every optional value null and every flag false,
        /// so a caller sets only the values that apply.
        /// </summary>
        public JobCostParameters()
        {
            Action = JobCostAction.PreJobCost;
            OrderNumber = null;
            JobCostDate = null;
            Express = false;
            Batch = false;
            AllLinesDelivered = false;
            GrossProfitPercentRange = null;
            GrossProfitPercentRangeMaterial = null;
            GrossProfitPercentRangeLabor = null;
        }
    }
}
