/*
 * Moves one scheduled job line between ScheduleProLine and a flat JSON shape whose dates and times
 * pass through the Zenlavo converters. The copying constructor takes every field and flattens the
 * three note objects to their Html text. GenerateModel doesn't build from scratch: it loads the
 * stored line by JobLineID, or creates a new one, and then overwrites its fields, setting four key
 * fields before Init(true) and the rest after. The audit fields are sent out to JSON but are never
 * written back.
 */
using System;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Types;
using Zenlavo.JsonModel.Converters;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Composite
{
    public class ScheduleProLineJsonModel
    {

        [JsonProperty]
        public int JobLineID { get; set; }

        [JsonProperty]
        public int JobID { get; set; }

        [JsonProperty]
        public string DepotName { get; set; }

        [JsonProperty]
        public string CrewName { get; set; }

        [JsonProperty]
        public string OrderNumber { get; set; }

        [JsonProperty]
        public string OrderType { get; set; }

        [JsonProperty]
        public int LineNumber { get; set; }

        [JsonProperty]
        public string LineStatus { get; set; }

        [JsonProperty]
        public string Description { get; set; }

        [JsonProperty]
        public string MaterialType { get; set; }

        [JsonProperty]
        public string ProductCode { get; set; }

        [JsonProperty]
        public string Style { get; set; }

        [JsonProperty]
        public string Color { get; set; }

        [JsonProperty]
        public string UnitCode { get; set; }

        [JsonProperty]
        public double ScheduledUnits { get; set; }

        [JsonProperty]
        public double ActualUnits { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ScheduledInstallDate { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ActualInstallDate { get; set; }

        /// <summary>
        /// The four start and end times use ZenlavoTimeConverter, while the install and release
        /// dates use ZenlavoDateConverter.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time ScheduledStartTime { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time ScheduledEndTime { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time ActualStartTime { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time ActualEndTime { get; set; }

        [JsonProperty]
        public bool ProviderRecordCreated { get; set; }

        [JsonProperty]
        public bool DeductCapacity { get; set; }

        [JsonProperty]
        public double ProviderRate { get; set; }

        [JsonProperty]
        public double PercentComplete { get; set; }

        [JsonProperty]
        public int SkillSeqNum { get; set; }

        [JsonProperty]
        public int ProviderRateSeqNum { get; set; }

        [JsonProperty]
        public double Hours { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ReleaseDate { get; set; }

        [JsonProperty]
        public bool IsDeclined { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// Audit timestamps are nullable DateTime values with no converter attribute, so they use
        /// Newtonsoft's default date handling.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        [JsonProperty]
        public string OrderLineNote { get; set; }

        [JsonProperty]
        public string WorkOrderLineNote { get; set; }

        [JsonProperty]
        public string ScheduleProLineNote { get; set; }

        [JsonProperty]
        public bool DeleteLine { get; set; }

        /// <summary>
        /// Internal, so outside this assembly only Newtonsoft, through the attribute, creates empty
        /// instances. Strings start empty, numbers at zero, flags false, and dates, times and audit
        /// timestamps null; a deserialized payload keeps these values for any field it omits.
        /// </summary>
        [JsonConstructor]
        internal ScheduleProLineJsonModel()
        {

            JobLineID = 0;
            JobID = 0;
            DepotName = "";
            CrewName = "";
            OrderNumber = "";
            OrderType = "";
            LineNumber = 0;
            LineStatus = "";
            Description = "";
            MaterialType = "";
            ProductCode = "";
            Style = "";
            Color = "";
            UnitCode = "";
            ScheduledUnits = 0.0;
            ActualUnits = 0.0;
            ScheduledInstallDate = null;
            ActualInstallDate = null;
            ScheduledStartTime = null;
            ScheduledEndTime = null;
            ActualStartTime = null;
            ActualEndTime = null;
            ProviderRecordCreated = false;
            DeductCapacity = false;
            ProviderRate = 0.0;
            PercentComplete = 0.0;
            SkillSeqNum = 0;
            ProviderRateSeqNum = 0;
            Hours = 0.0;
            ReleaseDate = null;
            IsDeclined = false;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            OrderLineNote = "";
            WorkOrderLineNote = "";
            ScheduleProLineNote = "";
            DeleteLine = false;
        }

        /// <summary>
        /// The fields copied here match those GenerateModel writes back, except JobLineID and the
        /// four audit fields, which only flow outward.
        /// </summary>
        public ScheduleProLineJsonModel(ScheduleProLine inLine)
            : this()
        {
            // A null line leaves the defaults in place, including empty note strings.
            if (inLine != null) {
                JobLineID = inLine.JobLineID;
                JobID = inLine.JobID;
                DepotName = inLine.DepotName;
                CrewName = inLine.CrewName;
                OrderNumber = inLine.OrderNumber;
                OrderType = inLine.OrderType;
                LineNumber = inLine.LineNumber;
                LineStatus = inLine.LineStatus;
                Description = inLine.Description;
                MaterialType = inLine.MaterialType;
                ProductCode = inLine.ProductCode;
                Style = inLine.Style;
                Color = inLine.Color;
                UnitCode = inLine.UnitCode;
                ScheduledUnits = inLine.ScheduledUnits;
                ActualUnits = inLine.ActualUnits;
                ScheduledInstallDate = inLine.ScheduledInstallDate;
                ActualInstallDate = inLine.ActualInstallDate;
                ScheduledStartTime = inLine.ScheduledStartTime;
                ScheduledEndTime = inLine.ScheduledEndTime;
                ActualStartTime = inLine.ActualStartTime;
                ActualEndTime = inLine.ActualEndTime;
                ProviderRecordCreated  = inLine.ProviderRecordCreated;
                DeductCapacity = inLine.DeductCapacity;
                ProviderRate = inLine.ProviderRate;
                PercentComplete = inLine.PercentComplete;
                SkillSeqNum  =  inLine.SkillSeqNum;
                ProviderRateSeqNum = inLine.ProviderRateSeqNum;
                Hours = inLine.Hours;
                ReleaseDate = inLine.ReleaseDate;
                IsDeclined = inLine.IsDeclined;
                InsertedBy = inLine.InsertedBy;
                InsertedDateTime = inLine.InsertedDateTime;
                LastChangedBy = inLine.LastChangedBy;
                LastChangedDateTime = inLine.LastChangedDateTime;

                // Each note is reduced to its Html text. A missing note object becomes an empty
                // string, so the JSON doesn't distinguish a missing note from an empty one.
                if (inLine.OrderLineNote != null) {
                    OrderLineNote = inLine.OrderLineNote.Html;
                }
                if (inLine.WorkOrderLineNote != null) {
                    WorkOrderLineNote = inLine.WorkOrderLineNote.Html;
                }
                if (inLine.ScheduleProLineNote != null) {
                    ScheduleProLineNote = inLine.ScheduleProLineNote.Html;
                }
                DeleteLine = inLine.DeleteLine;
            }
        }

        /// <summary>
        /// Returns the stored line for JobLineID with this payload's values applied, or a new line
        /// when Get finds none. For example, if JobLineID is 57 and Get returns that line, its
        /// Description, units, dates, times and flags are replaced by the payload's. InsertedBy,
        /// LastChangedBy and their timestamps are not assigned here.
        /// </summary>
        public ScheduleProLine GenerateModel()
        {
            // JobLineID is used only for this lookup and isn't assigned to the returned line, so a
            // newly created line keeps whatever identifier its constructor gives it.
            ScheduleProLine tScheduleLine = ScheduleProLine.Get(JobLineID, false);

            if (tScheduleLine == null)
            {
                // When no stored line is found a new one is built, so the payload's values are
                // still applied and the method doesn't return null.
                tScheduleLine = new ScheduleProLine(0, false);
            } 
            if (tScheduleLine != null) {
                // These four fields are assigned before Init(true) and everything else after it.
                // Init runs with this payload's JobID, OrderType, LineNumber and LineStatus
                // already set, and any value it leaves on the later fields is replaced by the
                // assignments that follow. Moving a field across the call changes which of the two
                // happens.
                tScheduleLine.JobID = JobID;
                tScheduleLine.OrderType = OrderType;
                tScheduleLine.LineNumber = LineNumber;
                tScheduleLine.LineStatus = LineStatus;
                tScheduleLine.Init(true);
                tScheduleLine.DepotName = DepotName;
                tScheduleLine.CrewName = CrewName;
                tScheduleLine.OrderNumber = OrderNumber;
                tScheduleLine.Description = Description;
                tScheduleLine.MaterialType = MaterialType;
                tScheduleLine.ProductCode = ProductCode;
                tScheduleLine.Style = Style;
                tScheduleLine.Color = Color;
                tScheduleLine.UnitCode = UnitCode;
                tScheduleLine.ScheduledUnits = ScheduledUnits;
                tScheduleLine.ActualUnits = ActualUnits;
                tScheduleLine.ScheduledInstallDate = ScheduledInstallDate;
                tScheduleLine.ActualInstallDate = ActualInstallDate;
                tScheduleLine.ScheduledStartTime = ScheduledStartTime;
                tScheduleLine.ScheduledEndTime = ScheduledEndTime;
                tScheduleLine.ActualStartTime = ActualStartTime;
                tScheduleLine.ActualEndTime = ActualEndTime;
                tScheduleLine.ProviderRecordCreated = ProviderRecordCreated;
                tScheduleLine.DeductCapacity = DeductCapacity;
                tScheduleLine.ProviderRate = ProviderRate;
                tScheduleLine.PercentComplete = PercentComplete;
                tScheduleLine.SkillSeqNum = SkillSeqNum;
                tScheduleLine.ProviderRateSeqNum = ProviderRateSeqNum;
                tScheduleLine.Hours = Hours;
                tScheduleLine.ReleaseDate = ReleaseDate;
                tScheduleLine.IsDeclined = IsDeclined;

                // The note text is written only into a note object the line already has. If the
                // loaded or new line has no OrderLineNote, the payload's text is dropped, and the
                // same holds for the two notes below.
                if (tScheduleLine.OrderLineNote != null) {
                    tScheduleLine.OrderLineNote.Html = OrderLineNote;
                }

                if (tScheduleLine.WorkOrderLineNote != null) {
                    tScheduleLine.WorkOrderLineNote.Html = WorkOrderLineNote;
                }

                if (tScheduleLine.ScheduleProLineNote != null) {
                    tScheduleLine.ScheduleProLineNote.Html = ScheduleProLineNote;
                }

                // DeleteLine is carried across as a plain flag; nothing in this method acts on it.
                tScheduleLine.DeleteLine = DeleteLine;
            }

            return tScheduleLine;
        }

    }

}
