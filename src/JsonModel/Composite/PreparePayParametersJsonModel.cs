/*
 * Carries the settings for a prepare-pay run between PreparePayParameters and JSON. The private
 * constructor gives Json.NET its defaults: all processing-frequency flags off, every date at
 * Date.MinZenlavoDate and an empty department list. The public constructor chains to it, copies
 * each setting and wraps each department in a PersonnelDeptJsonModel. GenerateModel hands this
 * object back to a PreparePayParameters constructor to rebuild the model.
 */
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.Payroll.PreparePay;
using Zenlavo.JsonModel.Common;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Composite
{
    [JsonObject]
    public class PreparePayParametersJsonModel
    {
        /// <summary>
        /// Used by Json.NET. Dates default to Date.MinZenlavoDate instead of null, so every date
        /// property always holds a value for ZenlavoDateConverter.
        /// </summary>
        [JsonConstructor]
        private PreparePayParametersJsonModel()
        {
            this.IsOkToResetExistingPayDate = false;
            this.EmployeeTypeToProcess = PreparePayEmployeeType.AllWorkers;
            this.IsProcessingWeekly = false;
            this.IsProcessingBiWeekly = false;
            this.IsProcessingSemiMonthly = false;
            this.IsProcessingMonthly = false;
            this.IsProcessingQuarterly = false;
            this.PeriodEndDate = Date.MinZenlavoDate;
            this.PeriodWeeklyBeginDate = Date.MinZenlavoDate;
            this.PeriodBiWeeklyBeginDate = Date.MinZenlavoDate;
            this.PeriodSemiMonthlyBeginDate = Date.MinZenlavoDate;
            this.PeriodMonthlyBeginDate = Date.MinZenlavoDate;
            this.PeriodQuarterlyBeginDate = Date.MinZenlavoDate;
            this.PaidBeginDate = Date.MinZenlavoDate;
            this.PaidEndDate = Date.MinZenlavoDate;
            this.StartingWorkerSeqNum = 0;
            this.IsPostingProviderRecords = false;
            this.SpecialPeriod = PreparePaySpecialPeriod.Exclude;
            this.ProviderPostOrder = PreparePayProviderPostOrder.AvailableSlots;
            // The list is created here so that the public constructor can Add departments to it;
            // without this, that loop would throw NullReferenceException.
            this.Departments = new List<PersonnelDeptJsonModel>();
        }

        /// <summary>
        /// payParameters and its Departments collection must not be null. Departments are added in
        /// the order the collection enumerates them.
        /// </summary>
        public PreparePayParametersJsonModel(PreparePayParameters payParameters) : this()
        {
            this.IsOkToResetExistingPayDate = payParameters.IsOkToResetExistingPayDate;
            this.EmployeeTypeToProcess = payParameters.EmployeeTypeToProcess;
            this.IsProcessingWeekly = payParameters.IsProcessingWeekly;
            this.IsProcessingBiWeekly = payParameters.IsProcessingBiWeekly;
            this.IsProcessingSemiMonthly = payParameters.IsProcessingSemiMonthly;
            this.IsProcessingMonthly = payParameters.IsProcessingMonthly;
            this.IsProcessingQuarterly = payParameters.IsProcessingQuarterly;
            this.PeriodEndDate = payParameters.PeriodEndDate;
            this.PeriodWeeklyBeginDate = payParameters.PeriodWeeklyBeginDate;
            this.PeriodBiWeeklyBeginDate = payParameters.PeriodBiWeeklyBeginDate;
            this.PeriodSemiMonthlyBeginDate = payParameters.PeriodSemiMonthlyBeginDate;
            this.PeriodMonthlyBeginDate = payParameters.PeriodMonthlyBeginDate;
            this.PeriodQuarterlyBeginDate = payParameters.PeriodQuarterlyBeginDate;
            this.PaidBeginDate = payParameters.PaidBeginDate;
            this.PaidEndDate = payParameters.PaidEndDate;
            this.StartingWorkerSeqNum = payParameters.StartingWorkerSeqNum;
            this.IsPostingProviderRecords = payParameters.IsPostingProviderRecords;
            this.SpecialPeriod = payParameters.SpecialPeriod;
            this.ProviderPostOrder = payParameters.ProviderPostOrder;

            foreach (var department in payParameters.Departments)
            {
                this.Departments.Add(new PersonnelDeptJsonModel(department));
            }
        }

        [JsonProperty]
        public bool IsOkToResetExistingPayDate { get; set; }

        /// <summary>
        /// This enum has no converter attribute, so Json.NET's default enum handling applies, which
        /// writes the numeric value.
        /// </summary>
        [JsonProperty]
        public PreparePayEmployeeType EmployeeTypeToProcess { get; set; }

        //Processing tyes
        [JsonProperty]
        public bool IsProcessingWeekly { get; set; }

        [JsonProperty]
        public bool IsProcessingBiWeekly { get; set; }

        [JsonProperty]
        public bool IsProcessingSemiMonthly { get; set; }

        [JsonProperty]
        public bool IsProcessingMonthly { get; set; }

        [JsonProperty]
        public bool IsProcessingQuarterly { get; set; }

        //Processing Periods
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PeriodEndDate { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PeriodWeeklyBeginDate { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PeriodBiWeeklyBeginDate { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PeriodSemiMonthlyBeginDate { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PeriodMonthlyBeginDate { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PeriodQuarterlyBeginDate { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PaidBeginDate { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PaidEndDate { get; set; }

        [JsonProperty]
        public int StartingWorkerSeqNum { get; set; }

        [JsonProperty]
        public bool IsPostingProviderRecords { get; set; }

        /// <summary>
        /// The value passed to ZenlavoEnumConverter matches the default that the private
        /// constructor assigns to this property, and the same holds for ProviderPostOrder.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), PreparePaySpecialPeriod.Exclude)]
        public PreparePaySpecialPeriod SpecialPeriod { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), PreparePayProviderPostOrder.AvailableSlots)]
        public PreparePayProviderPostOrder ProviderPostOrder { get; set; }

        [JsonProperty]
        public List<PersonnelDeptJsonModel> Departments { get; set; }


        /// <summary>
        /// Neither constructor assigns AdjustYTD or UseWorkerNumber, so they keep their type
        /// defaults unless deserialization supplies them. Json.NET can call these internal setters
        /// because the properties carry JsonProperty.
        /// </summary>
        [JsonProperty]
        public bool AdjustYTD { get; internal set; }

        [JsonProperty]
        public Date UseWorkerNumber { get; internal set; }

        /// <summary>
        /// Passes this JSON model itself to PreparePayParameters, which performs the conversion.
        /// The meaning of the two true arguments is defined by that constructor.
        /// </summary>
        public PreparePayParameters GenerateModel()
        {
            return new PreparePayParameters(this, true, true);
        }
    }
}
