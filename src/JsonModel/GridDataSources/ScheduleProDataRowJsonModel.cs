/*
 * Maps scheduling grid rows, one kind per job and one per job line, to objects that Json.NET
 * writes and reads. Each class pairs a [JsonConstructor] parameterless constructor that sets
 * defaults with a constructor that runs it and then copies a source row. Most Date and Time values
 * pass through the Zenlavo converters, while the two audit timestamps are plain nullable DateTime
 * values. Apart from the two telephone numbers, every value is copied unchanged.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using System;

namespace Zenlavo.JsonModel.GridDataSources
{
    /// <summary>
    /// [JsonObject] without arguments serializes every public property, so a property without
    /// [JsonProperty] still appears in the JSON.
    /// </summary>
    [JsonObject]
    public class ScheduleProDataRowJsonModel
    {
        /// <summary>
        /// The setter is internal, so only code in this assembly can change JobID. Json.NET can
        /// still fill it on deserialization because [JsonProperty] lets it use non-public setters.
        /// The private constructor does not set it, so it starts at 0.
        /// </summary>
        [JsonProperty]
        public int JobID { get; internal set; }
        [JsonProperty]
        public int Store { get; set; }
        [JsonProperty]
        public bool NoCrew { get; set; }
        [JsonProperty]
        public string DepotName { get; set; }
        [JsonProperty]
        public string CrewName { get; set; }
        [JsonProperty]
        public string SecondaryCrew { get; set; }
        [JsonProperty]
        public string WarehousePrep { get; set; }
        /// <summary>
        /// JobCompleted is a byte, not a bool, so it is written as a JSON number in the range 0 to
        /// 255.
        /// </summary>
        [JsonProperty]
        public byte JobCompleted { get; set; }
        [JsonProperty]
        public string JobStatus { get; set; }
        [JsonProperty]
        public string FollowUpEmployee { get; set; }
        [JsonProperty]
        public string FollowUpDescription { get; set; }
        [JsonProperty]
        public string Track1Description { get; set; }
        [JsonProperty]
        public string Track2Description { get; set; }
        [JsonProperty]
        public bool UserChoice1 { get; set; }
        [JsonProperty]
        public bool UserChoice2 { get; set; }
        [JsonProperty]
        public bool Occupied { get; set; }
        /// <summary>
        /// Date and Time values go through the custom Zenlavo converters instead of Json.NET's
        /// default handling. The JSON text format for them is set by those converters, so clients
        /// must match it.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PreWalkDate { get; set; }
        /// <summary>
        /// Although it lacks [JsonProperty], Cancelled is still serialized because of the class's
        /// opt-out member mode.
        /// </summary>
        public bool Cancelled { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ScheduleStartDate { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ScheduleCompleteDate { get; set; }
        /// <summary>
        /// ScheduleTimeID and ScheduleTimeSlot are copied separately from the row, and nothing here
        /// keeps the number and the text in step.
        /// </summary>
        [JsonProperty]
        public byte ScheduleTimeID { get; set; }
        [JsonProperty]
        public string ScheduleTimeSlot { get; set; }
        /// <summary>
        /// ActualCompleteDate is filled from the row's ActualCompDate, so the JSON name differs
        /// from the source name.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ActualStartDate { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ActualCompleteDate { get; set; }
        [JsonProperty]
        public byte ActualTimeID { get; set; }
        [JsonProperty]
        public string ActualTimeSlot { get; set; }
        [JsonProperty]
        public string Stop { get; set; }
        [JsonProperty]
        public bool SkipSaturday { get; set; }
        [JsonProperty]
        public bool SkipSunday { get; set; }
        [JsonProperty]
        public bool SkipDayOff { get; set; }
        /// <summary>
        /// Entry and edit moments are split into a Date and a Time, each with its own converter, so
        /// either half can be null on its own.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateEntered { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time TimeEntered { get; set; }
        [JsonProperty]
        public string ScheduledBy { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date EditDate { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time EditTime { get; set; }
        [JsonProperty]
        public string EditBy { get; set; }
        [JsonProperty]
        public string EditReason { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// Unlike the Date and Time pairs, the inserted and last-changed stamps are nullable
        /// DateTime values with no converter attribute. Json.NET's own date format applies to them.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        /// <summary>
        /// NoOrder is a byte and is written as a number, like JobCompleted.
        /// </summary>
        [JsonProperty]
        public byte NoOrder { get; set; }
        [JsonProperty]
        public string OrderNumber { get; set; }
        [JsonProperty]
        public string Reference { get; set; }
        [JsonProperty]
        public string CustomerName { get; set; }
        [JsonProperty]
        public string Salesperson { get; set; }
        [JsonProperty]
        public string JobNumber { get; set; }
        [JsonProperty]
        public string JobName { get; set; }
        [JsonProperty]
        public string JobAddress { get; set; }
        [JsonProperty]
        public string JobAddress2 { get; set; }
        [JsonProperty]
        public string JobCity { get; set; }
        [JsonProperty]
        public string JobState { get; set; }
        [JsonProperty]
        public string JobZip { get; set; }
        [JsonProperty]
        public string Telephone1 { get; set; }
        [JsonProperty]
        public string Telephone2 { get; set; }
        [JsonProperty]
        public string Phase { get; set; }
        [JsonProperty]
        public string Tract { get; set; }
        [JsonProperty]
        public string Block { get; set; }
        [JsonProperty]
        public string Lot { get; set; }
        [JsonProperty]
        public string SoldToName { get; set; }
        [JsonProperty]
        public string SoldToAddress1 { get; set; }
        [JsonProperty]
        public string SoldToAddress2 { get; set; }
        [JsonProperty]
        public string SoldToState { get; set; }
        [JsonProperty]
        public string SoldToCity { get; set; }
        [JsonProperty]
        public string SoldToZip { get; set; }
        [JsonProperty]
        public string SoldToEmail { get; set; }
        /// <summary>
        /// HasNote, HasNoteOEInternal and HasNoteOECustom are copied as three independent flags,
        /// and nothing here derives one from another.
        /// </summary>
        [JsonProperty]
        public bool HasNote { get; set; }
        [JsonProperty]
        public bool HasNoteOEInternal { get; set; }
        [JsonProperty]
        public bool HasNoteOECustom { get; set; }
        [JsonProperty]
        public string StoreCaptionLong { get; set; }
        [JsonProperty]
        public string StoreCaptionShort { get; set; }
        /// <summary>
        /// Private, so outside code can create this object only from a ScheduleProDataRow. Json.NET
        /// reaches it through [JsonConstructor]. Strings default to empty, dates, times and
        /// nullable timestamps to null, and numbers and flags to zero or false.
        /// </summary>
        [JsonConstructor]
        private ScheduleProDataRowJsonModel()
        {
            Store = 0;
            NoCrew = false;
            DepotName = "";
            CrewName = "";
            SecondaryCrew = "";
            WarehousePrep = "";
            JobCompleted = 0;
            JobStatus = "";
            FollowUpEmployee = "";
            FollowUpDescription = "";
            Track1Description = "";
            Track2Description = "";
            UserChoice1 = false;
            UserChoice2 = false;
            Occupied = false;
            PreWalkDate = null;
            Cancelled = false;
            ScheduleStartDate = null;
            ScheduleCompleteDate = null;
            ScheduleTimeID = 0;
            ScheduleTimeSlot = "";
            ActualStartDate = null;
            ActualCompleteDate = null;
            ActualTimeID = 0;
            ActualTimeSlot = "";
            Stop = "";
            SkipSaturday = false;
            SkipSunday = false;
            SkipDayOff = false;
            DateEntered = null;
            TimeEntered = null;
            ScheduledBy = "";
            EditDate = null;
            EditTime = null;
            EditBy = "";
            EditReason = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            NoOrder = 0;
            OrderNumber = "";
            Reference = "";
            CustomerName = "";
            Salesperson = "";
            JobNumber = "";
            JobName = "";
            JobAddress = "";
            JobAddress2 = "";
            JobCity = "";
            JobState = "";
            JobZip = "";
            Telephone1 = "";
            Telephone2 = "";
            Phase = "";
            Tract = "";
            Block = "";
            Lot = "";
            SoldToName = "";
            SoldToAddress1 = "";
            SoldToAddress2 = "";
            SoldToCity = "";
            SoldToState = "";
            SoldToZip = "";
            SoldToEmail = "";
            HasNote = false;
            HasNoteOEInternal = false;
            HasNoteOECustom = false;
            StoreCaptionLong = "";
            StoreCaptionShort = "";
        }
        /// <summary>
        /// Runs this() first, so a null row gives an object holding only the defaults. A row that
        /// has null strings overwrites the empty defaults with null.
        /// </summary>
        public ScheduleProDataRowJsonModel(ScheduleProDataRow dataRow) : this()
        {
            if (dataRow != null)
            {
                JobID = dataRow.JobID;
                Store = dataRow.Store;
                NoCrew = dataRow.NoCrew;
                DepotName = dataRow.DepotName;
                CrewName = dataRow.CrewName;
                SecondaryCrew = dataRow.SecondaryCrew;
                WarehousePrep = dataRow.WarehousePrep;
                JobCompleted = dataRow.JobCompleted;
                JobStatus = dataRow.JobStatus;
                FollowUpEmployee = dataRow.FollowUpEmployee;
                FollowUpDescription = dataRow.FollowUpDescription;
                Track1Description = dataRow.Track1Description;
                Track2Description = dataRow.Track2Description;
                UserChoice1 = dataRow.UserChoice1;
                UserChoice2 = dataRow.UserChoice2;
                Occupied = dataRow.Occupied;
                PreWalkDate = dataRow.PreWalkDate;
                Cancelled = dataRow.Cancelled;
                ScheduleStartDate = dataRow.ScheduleStartDate;
                ScheduleCompleteDate = dataRow.ScheduleCompleteDate;
                ScheduleTimeID = dataRow.ScheduleTimeID;
                ScheduleTimeSlot = dataRow.ScheduleTimeSlot;
                ActualStartDate = dataRow.ActualStartDate;
                ActualCompleteDate = dataRow.ActualCompDate;
                ActualTimeID = dataRow.ActualTimeID;
                ActualTimeSlot = dataRow.ActualTimeSlot;
                Stop = dataRow.Stop;
                SkipSaturday = dataRow.SkipSaturday;
                SkipSunday = dataRow.SkipSunday;
                SkipDayOff = dataRow.SkipDayOff;
                DateEntered = dataRow.DateEntered;
                TimeEntered = dataRow.TimeEntered;
                ScheduledBy = dataRow.ScheduledBy;
                EditDate = dataRow.EditDate;
                EditTime = dataRow.EditTime;
                EditBy = dataRow.EditBy;
                EditReason = dataRow.EditReason;
                InsertedBy = dataRow.InsertedBy;
                InsertedDateTime = dataRow.InsertedDateTime;
                LastChangedBy = dataRow.LastChangedBy;
                LastChangedDateTime = dataRow.LastChangedDateTime;
                NoOrder = dataRow.NoOrder;
                OrderNumber = dataRow.OrderNumber;
                Reference = dataRow.Reference;
                CustomerName = dataRow.CustomerName;
                Salesperson = dataRow.Salesperson;
                JobNumber = dataRow.JobNumber;
                JobName = dataRow.JobName;
                JobAddress = dataRow.JobAddress;
                JobAddress2 = dataRow.JobAddress2;
                JobCity = dataRow.JobCity;
                JobState = dataRow.JobState;
                JobZip = dataRow.JobZip;
                // The two telephone numbers are the only values not copied verbatim. They pass
                // through Customer.UnFormatTelephone, so the JSON can differ from the row's text.
                Telephone1 = Customer.UnFormatTelephone(dataRow.Telephone1);
                Telephone2 = Customer.UnFormatTelephone(dataRow.Telephone2);
                Phase = dataRow.Phase;
                Tract = dataRow.Tract;
                Block = dataRow.Block;
                Lot = dataRow.Lot;
                SoldToName = dataRow.SoldToName;
                SoldToAddress1 = dataRow.SoldToAddress1;
                SoldToAddress2 = dataRow.SoldToAddress2;
                SoldToCity = dataRow.SoldToCity;
                SoldToState = dataRow.SoldToState;
                SoldToZip = dataRow.SoldToZip;
                SoldToEmail = dataRow.SoldToEmail;
                HasNote = dataRow.HasNote;
                HasNoteOEInternal = dataRow.HasNoteOEInternal;
                HasNoteOECustom = dataRow.HasNoteOECustom;
                StoreCaptionLong = dataRow.StoreCaptionLong;
                StoreCaptionShort = dataRow.StoreCaptionShort;
            }
        }
    }

    /// <summary>
    /// JSON shape of one job line. Unlike the job model, its parameterless constructor is public
    /// and its string defaults are null rather than empty.
    /// </summary>
    [JsonObject]
    public class ScheduleProJobLineDataRowJsonModel
    {
        /// <summary>
        /// JobID has an internal setter, as in the job model, and Json.NET can set it through
        /// [JsonProperty].
        /// </summary>
        [JsonProperty]
        public int JobID { get; internal set; }
        [JsonProperty]
        public int JobLineID { get; set; }
        [JsonProperty]
        public string DepotName { get; set; }
        [JsonProperty]
        public string CrewName { get; set; }
        [JsonProperty]
        public string OrderNumber { get; set; }
        /// <summary>
        /// OrderType is a plain string here with no enum converter, so any text in the row passes
        /// straight through.
        /// </summary>
        [JsonProperty]
        public string OrderType { get; set; }
        [JsonProperty]
        public int LineNumber { get; set; }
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
        /// <summary>
        /// ScheduledUnits is a double, so fractional quantities such as 12.5 survive the round trip
        /// as JSON numbers.
        /// </summary>
        [JsonProperty]
        public double ScheduledUnits { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ScheduledInstallDate { get; set; }
        /// <summary>
        /// Start and end times use ZenlavoTimeConverter, and their date comes from
        /// ScheduledInstallDate, since the times carry no date of their own.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time ScheduledStartTime { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time ScheduledEndTime { get; set; }
        [JsonProperty]
        public string Description { get; set; }
        [JsonProperty]
        public string LineStatus { get; set; }
        [JsonProperty]
        public bool DeductCapacity { get; set; }
        /// <summary>
        /// Public and marked [JsonConstructor], so both Json.NET and callers can build an empty
        /// line. Strings, dates and times start as null, numbers at zero and DeductCapacity at
        /// false.
        /// </summary>
        [JsonConstructor]
        public ScheduleProJobLineDataRowJsonModel()
        {
            JobLineID = 0;
            JobID = 0;
            DepotName = null;
            CrewName = null;
            OrderNumber = null;
            OrderType = null;
            LineNumber = 0;
            MaterialType = null;
            ProductCode = null;
            Style = null;
            Color = null;
            UnitCode = null;
            ScheduledUnits = 0.0;
            ScheduledInstallDate = null;
            ScheduledStartTime = null;
            ScheduledEndTime = null;
            Description = null;
            LineStatus = null;
            DeductCapacity = false;
        }
        /// <summary>
        /// Runs this() first, so a null row leaves the defaults. Otherwise each property is copied
        /// from the same-named row member without change.
        /// </summary>
        public ScheduleProJobLineDataRowJsonModel(ScheduleProJobLineDataRow row) : this()
        {
            if (row != null)
            {
                JobLineID = row.JobLineID;
                JobID = row.JobID;
                DepotName = row.DepotName;
                CrewName = row.CrewName;
                OrderNumber = row.OrderNumber;
                OrderType = row.OrderType;
                LineNumber = row.LineNumber;
                MaterialType = row.MaterialType;
                ProductCode = row.ProductCode;
                Style = row.Style;
                Color = row.Color;
                UnitCode = row.UnitCode;
                ScheduledUnits = row.ScheduledUnits;
                ScheduledInstallDate = row.ScheduledInstallDate;
                ScheduledStartTime = row.ScheduledStartTime;
                ScheduledEndTime = row.ScheduledEndTime;
                Description = row.Description;
                LineStatus = row.LineStatus;
                DeductCapacity = row.DeductCapacity;
            }
        }
    }
}
