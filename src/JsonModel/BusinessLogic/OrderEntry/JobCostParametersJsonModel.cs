using Newtonsoft.Json;
using Zenlavo.BusinessLogic.OrderEntry;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;
using System;
using Zenlavo.Model.Flags;

namespace Zenlavo.JsonModel.BusinessLogic.OrderEntry
{
    /// <summary>
    /// Job Cost Model
    /// </summary>
    [JsonObject]
    public class JobCostParametersJsonModel
    {
        /// <summary>
        /// Defines what action needs to be done for job costing.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), JobCostAction.PreJobCost)]
        public JobCostAction Action { get; set; }
        
        /// <summary>
        /// Definitie an order number to match invoices and costing data.
        /// </summary>
        [JsonProperty]
        public string OrderNumber { get; set; }

        /// <summary>
        /// Job Cost Date
        /// </summary>
        [JsonProperty]
        public Date JobCostDate { get; set; }

        /// <summary>
        /// Process Express orders only
        /// </summary>
        [JsonProperty]
        public bool Express { get; set; }

        /// <summary>
        /// Process Batch orders only
        /// </summary>
        [JsonProperty]
        public bool Batch { get; set; }

        /// <summary>
        /// Process Batches with all lines delivered
        /// </summary>
        [JsonProperty]
        public bool AllLinesDelivered { get; set; }

        /// <summary>
        /// Database search parameter. Contains valid range values for Gross Profit Percent.
        /// </summary>
        [JsonProperty]
        public ValueRange<double> GrossProfitPercentRange { get; set; }

        /// <summary>
        /// Database search parameter. Contains valid range values for Gross Profit Percent of Material.
        /// </summary>
        [JsonProperty]
        public ValueRange<double> GrossProfitPercentRangeMaterial { get; set; }

        /// <summary>
        /// Database search parameter. Contains valid range values for Gross Profit Percent of Labor.
        /// </summary>
        [JsonProperty]
        public ValueRange<double> GrossProfitPercentRangeLabor { get; set; }

        #region Constructors & C# Event Handlers

        /// <summary>
        /// The minimum initialization required for a JobCostParameters instance to ensure serialize/deserialize JSON has required properties.
        /// </summary>
        [JsonConstructor]
        public JobCostParametersJsonModel()
        {
            // PreJobCost matches the fallback given to ZenlavoEnumConverter on Action, so a
            // missing action and the converter's default agree.
            Action = JobCostAction.PreJobCost;
            // Null, not empty, marks the order number, date and profit ranges as unset, so
            // consumers must check for null before using them.
            OrderNumber = null;
            JobCostDate = null;
            Express = false;
            Batch = false;
            AllLinesDelivered = false;
            GrossProfitPercentRange = null;
            GrossProfitPercentRangeMaterial = null;
            GrossProfitPercentRangeLabor = null;
        }

        /// <summary>
        /// Generates a Job Cost Parameters Json Model instance using data from a Job Cost Parameters instance.
        /// </summary>
        /// <param name="inJCP"></param>
        public JobCostParametersJsonModel(JobCostParameters inJCP) : this()
        {
            // A null source is tolerated and yields the same defaults as the parameterless
            // constructor.
            if (inJCP != null)
            {
                Action = inJCP.Action;
                OrderNumber = inJCP.OrderNumber;
                JobCostDate = inJCP.JobCostDate;
                Express = inJCP.Express;
                Batch = inJCP.Batch;
                AllLinesDelivered = inJCP.AllLinesDelivered;
                // The ValueRange objects are shared by reference with the source rather than
                // copied.
                GrossProfitPercentRange = inJCP.GrossProfitPercentRange;
                GrossProfitPercentRangeMaterial = inJCP.GrossProfitPercentRangeMaterial;
                GrossProfitPercentRangeLabor = inJCP.GrossProfitPercentRangeLabor;
            }
        }

        /// <summary>
        /// Generates a JobCostParameters Model instance using JoCostParametersJsonModel data.
        /// </summary>
        /// <returns></returns>
        public JobCostParameters GetModel()
        {
            // This is a straight field-for-field copy. Any new property has to be added here, in
            // the copying constructor and in the defaults.
            return new JobCostParameters
            {
                Action = Action,
                OrderNumber = OrderNumber,
                JobCostDate = JobCostDate,
                Express = Express,
                Batch = Batch,
                AllLinesDelivered= AllLinesDelivered,
                GrossProfitPercentRange = GrossProfitPercentRange,
                GrossProfitPercentRangeMaterial = GrossProfitPercentRangeMaterial,
                GrossProfitPercentRangeLabor = GrossProfitPercentRangeLabor
            };
        }
        #endregion
    }
}
