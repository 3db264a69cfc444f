/*
 * JSON filter for schedule searches over jobs and crews, carrying store, job, status, crew, date,
 * zip and time-slot filters plus several option settings between a request and a ScheduleProFind.
 * Json.NET builds it through the private parameterless constructor, which gives every field a
 * default, and then sets only the properties present in the JSON. The enum options are read and
 * written through ZenlavoEnumConverter, and each converter is given an enum value. A private
 * constructor copies an existing ScheduleProFind, and SPGetModel copies every field plus the
 * inherited SmartSearchString and RefreshList into a new ScheduleProFind.
 */
namespace Zenlavo.JsonModel.Find
{
    using Converters;
    using Newtonsoft.Json;
    using Zenlavo.Model.Find;
    using Zenlavo.Model.Types;
    using System.Collections.Generic;
    
    [JsonObject]
    public class ScheduleProFindJsonModel : AbstractFindFilterJsonModel
    {
        [JsonProperty()]
        public List<int> Stores { get; set; }

        [JsonProperty()]
        public List<string> JobTypes { get; set; }

        /// <summary>
        /// Job statuses are filtered by integer IDs and stores by integers, while job types and
        /// names are strings.
        /// </summary>
        [JsonProperty()]
        public List<int> JobStatusID { get; set; }

        [JsonProperty()]
        public ValueRange<Date> ScheduledDate { get; set; }

        [JsonProperty()]
        public ValueRange<Date> LineInstallDate { get; set; }

        /// <summary>
        /// DepotName, CrewName and SecondaryCrew are lists despite their singular names, so one
        /// request can name several depots or crews.
        /// </summary>
        [JsonProperty()]
        public List<string> DepotName { get; set; }

        [JsonProperty()]
        public List<string> CrewName { get; set; }

        [JsonProperty()]
        public List<string> SecondaryCrew { get; set; }

        [JsonProperty()]
        public string FollowUpEmployee { get; set; }

        [JsonProperty()]
        public string Track1Description { get; set; }

        [JsonProperty()]
        public string Track2Description { get; set; }

        [JsonProperty()]
        public string JobCity { get; set; }

        /// <summary>
        /// Zip bounds are a ValueRange&lt;string&gt; rather than a number range, so a zip sent as
        /// the string "01234" keeps its leading zero.
        /// </summary>
        [JsonProperty()]
        public ValueRange<string> JobZipRange { get; set; }

        /// <summary>
        /// Nullable, so an absent TimeSlotID stays null instead of becoming 0.
        /// </summary>
        [JsonProperty()]
        public int? TimeSlotID { get; set; }

        [JsonProperty()]
        public string OrderNumber { get; set; }

        [JsonProperty()]
        public string CustomerName { get; set; }

        [JsonProperty()]
        public string Salesperson { get; set; }

        [JsonProperty()]
        public string JobNumber { get; set; }

        /// <summary>
        /// Json.NET creates ZenlavoEnumConverter with ScheduleProFindType.JobsBrowse as its
        /// constructor argument, the same value the parameterless constructor sets as the default.
        /// </summary>
        [JsonProperty()]
        [JsonConverter(typeof(ZenlavoEnumConverter), ScheduleProFindType.JobsBrowse)]
        public ScheduleProFindType ScheduleProFindType { get; set; }

        /// <summary>
        /// The converter for each choice enum is built with its All value, matching the All
        /// defaults in the constructor.
        /// </summary>
        [JsonProperty()]
        [JsonConverter(typeof(ZenlavoEnumConverter), ScheduleProChoiceOptions.All)]
        public ScheduleProChoiceOptions UserChoice1 { get; set; }
        
        [JsonProperty()]
        [JsonConverter(typeof(ZenlavoEnumConverter), ScheduleProChoiceOptions.All)]
        public ScheduleProChoiceOptions UserChoice2 { get; set; }

        [JsonProperty()]
        [JsonConverter(typeof(ZenlavoEnumConverter), ScheduleProChoiceOptions.All)]
        public ScheduleProChoiceOptions Occupied { get; set; }

        [JsonProperty()]
        [JsonConverter(typeof(ZenlavoEnumConverter), ScheduleProProviderRecordsCreated.All)]
        public ScheduleProProviderRecordsCreated ProviderRecordsCreated { get; set; }

        [JsonProperty()]
        [JsonConverter(typeof(ZenlavoEnumConverter), ScheduleProTemporaryLines.All)]
        public ScheduleProTemporaryLines TemporaryLines { get; set; }

        /// <summary>
        /// These are plain bools, not nullable, so a missing value reads as false.
        /// </summary>
        [JsonProperty()]
        public bool CancelledOnHoldJobs { get; set; }

        [JsonProperty()]
        public bool DeductCapacityLineOnly { get; set; }

        [JsonProperty()]
        public string OrderWithRemarkType { get; set; }

        [JsonProperty()]
        public ValueRange<Date> JobsInsertedEditedDateRange { get; set; }

        /// <summary>
        /// The converter for this flag receives ScheduleProDatesApplyTo.Both, which is again the
        /// constructor's default.
        /// </summary>
        [JsonProperty()]
        [JsonConverter(typeof(ZenlavoEnumConverter), ScheduleProDatesApplyTo.Both)]
        public ScheduleProDatesApplyTo InsertedUpdatedFlag { get; set; }

        /// <summary>
        /// A plain int, so an absent value stays at the constructor's 0.
        /// </summary>
        [JsonProperty()]
        public int ShowJobsShowCrewsID { get; set; }

        /// <summary>
        /// Lists, text fields and TimeSlotID start as null. The three date ranges and the zip range
        /// start as new ValueRange instances, so SPGetModel passes on a null range only if the JSON
        /// or a source model set one to null.
        /// </summary>
        [JsonConstructorAttribute]
        private ScheduleProFindJsonModel()
        {
            this.Stores = null;
            this.JobTypes = null;
            this.JobStatusID = null;
            this.ScheduledDate = new ValueRange<Date>();
            this.LineInstallDate = new ValueRange<Date>();
            this.DepotName = null;
            this.CrewName = null;
            this.SecondaryCrew = null;
            this.FollowUpEmployee = null;
            this.Track1Description = null;
            this.Track2Description = null;
            this.JobCity = null;
            this.JobZipRange = new ValueRange<string>();
            this.TimeSlotID = null;
            this.OrderNumber = null;
            this.CustomerName = null;
            this.Salesperson = null;
            this.JobNumber = null;
            // If the JSON leaves them out, the find type is JobsBrowse and every choice enum is
            // All.
            this.ScheduleProFindType = ScheduleProFindType.JobsBrowse;
            this.UserChoice1 = ScheduleProChoiceOptions.All;
            this.UserChoice2 = ScheduleProChoiceOptions.All;
            this.Occupied = ScheduleProChoiceOptions.All;
            this.ProviderRecordsCreated = ScheduleProProviderRecordsCreated.All;
            this.TemporaryLines = ScheduleProTemporaryLines.All;
            this.CancelledOnHoldJobs = false;
            this.DeductCapacityLineOnly = false;
            this.OrderWithRemarkType = null;
            this.JobsInsertedEditedDateRange = new ValueRange<Date>();
            this.InsertedUpdatedFlag = ScheduleProDatesApplyTo.Both;
            this.ShowJobsShowCrewsID = 0;
        }

        /// <summary>
        /// Chains to this(), so a null scheduleProFind keeps every default. Otherwise each field is
        /// overwritten with the source value, even a null one.
        /// </summary>
        private ScheduleProFindJsonModel(ScheduleProFind scheduleProFind) : this()
        {
            if (scheduleProFind != null)
            {
                // The inherited SmartSearchString is copied here, so a search string on the source
                // model survives the round trip through SPGetModel.
                this.SmartSearchString = scheduleProFind.SmartSearchString;
                this.Stores = scheduleProFind.Stores;
                this.JobTypes = scheduleProFind.JobTypes;
                this.JobStatusID = scheduleProFind.JobStatusID;
                this.ScheduledDate = scheduleProFind.ScheduledDate;
                this.LineInstallDate = scheduleProFind.LineInstallDate;
                this.DepotName = scheduleProFind.DepotName;
                this.CrewName = scheduleProFind.CrewName;
                this.SecondaryCrew = scheduleProFind.SecondaryCrew;
                this.FollowUpEmployee = scheduleProFind.FollowUpEmployee;
                this.Track1Description = scheduleProFind.Track1Description;
                this.Track2Description = scheduleProFind.Track2Description;
                this.JobCity = scheduleProFind.JobCity;
                this.JobZipRange = scheduleProFind.JobZipRange;
                this.TimeSlotID = scheduleProFind.TimeSlotID;
                this.OrderNumber = scheduleProFind.OrderNumber;
                this.CustomerName = scheduleProFind.CustomerName;
                this.Salesperson = scheduleProFind.Salesperson;
                this.JobNumber = scheduleProFind.JobNumber;
                this.ScheduleProFindType = scheduleProFind.ScheduleProFindType;
                this.UserChoice1 = scheduleProFind.UserChoice1;
                this.UserChoice2 = scheduleProFind.UserChoice2;
                this.Occupied = scheduleProFind.Occupied;
                this.ProviderRecordsCreated = scheduleProFind.ProviderRecordsCreated;
                this.TemporaryLines = scheduleProFind.TemporaryLines;
                this.CancelledOnHoldJobs = scheduleProFind.CancelledOnHoldJobs;
                this.DeductCapacityLineOnly = scheduleProFind.DeductCapacityLineOnly;
                this.OrderWithRemarkType = scheduleProFind.OrderWithRemarkType;
                this.JobsInsertedEditedDateRange = scheduleProFind.JobsInsertedEditedDateRange;
                this.InsertedUpdatedFlag = scheduleProFind.InsertedUpdatedFlag;
                this.ShowJobsShowCrewsID = scheduleProFind.ShowJobsShowCrewsID;
            }
        }

        /// <summary>
        /// Builds a new ScheduleProFind from the current values, taking SmartSearchString and
        /// RefreshList from the base class.
        /// </summary>
        public ScheduleProFind SPGetModel()
        {
            return new ScheduleProFind
            {
                SmartSearchString = this.SmartSearchString,
                Stores = this.Stores,
                JobTypes = this.JobTypes,
                JobStatusID = this.JobStatusID,
                ScheduledDate = this.ScheduledDate,
                LineInstallDate = this.LineInstallDate,
                DepotName = this.DepotName,
                CrewName = this.CrewName,
                SecondaryCrew = this.SecondaryCrew,
                FollowUpEmployee = this.FollowUpEmployee,
                Track1Description = this.Track1Description,
                Track2Description = this.Track2Description,
                JobCity = this.JobCity,
                JobZipRange = this.JobZipRange,
                TimeSlotID = this.TimeSlotID,
                OrderNumber = this.OrderNumber,
                CustomerName = this.CustomerName,
                Salesperson = this.Salesperson,
                JobNumber = this.JobNumber,
                ScheduleProFindType = this.ScheduleProFindType,
                UserChoice1 = this.UserChoice1,
                UserChoice2 = this.UserChoice2,
                Occupied = this.Occupied,
                ProviderRecordsCreated = this.ProviderRecordsCreated,
                TemporaryLines = this.TemporaryLines,
                CancelledOnHoldJobs = this.CancelledOnHoldJobs,
                DeductCapacityLineOnly = this.DeductCapacityLineOnly,
                OrderWithRemarkType = this.OrderWithRemarkType,
                JobsInsertedEditedDateRange = this.JobsInsertedEditedDateRange,
                InsertedUpdatedFlag = this.InsertedUpdatedFlag,
                ShowJobsShowCrewsID = this.ShowJobsShowCrewsID,
                RefreshList = this.RefreshList,
            };
        }
    }
}
