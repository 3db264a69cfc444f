/*
 * Converts a scheduling job between the domain ScheduleProJob and a flat shape that
 * Newtonsoft.Json serializes. The constructor that takes a ScheduleProJob copies its fields and
 * turns the two phone values into strings through JsonHelper. It keeps only the Html text of each
 * note object and maps every line and job check to its own JSON model. GenerateModel goes the
 * other way: it rebuilds a ScheduleProJob from the stored header for JobID and then overlays the
 * values held here, so a round trip needs a JobID that XJOBHDR.Get can resolve.
 * ScheduleProJobWithLocksJsonModel pairs a job with two lock entries, and JobCheckJsonModel maps
 * one JobCheck in both directions.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.JsonModel.Common;
using Zenlavo.JsonModel.Converters;


namespace Zenlavo.JsonModel.Composite
{
	/// <summary>
	/// Holds one job in serializable form; the ScheduleProJob constructor fills it for output, and
	/// GenerateModel turns a deserialized instance back into a domain job.
	/// </summary>
	public class ScheduleProJobJsonModel
	{
		/// <summary>
		/// Newtonsoft calls this constructor when deserializing and then assigns the properties
		/// found in the JSON, so any key missing from the input keeps the default set here: empty
		/// strings, zero numbers, false flags, Unknown order type and null dates, times and
		/// collections.
		/// </summary>
		[JsonConstructor]
		internal ScheduleProJobJsonModel() 
		{
			// ScheduleProJob
			JobID = 0;
			OrderNumber = "";
			CustomerName = "";
			JobName = "";
			CrewName = "";
			SecondaryCrew = "";
			DepotName = "";
			DisplayStore = "";
			Store = 0;
			Salesperson = "";
			Reference = "";
			JobStatus = "";
			JobStatusID = 0;
			LaborTotal = 0.0;
			MaterialTotal = 0.0;
			JobTotal = 0.0;
			JobAddress = "";
			JobAddress2 = "";
			JobCity = "";
			JobState = "";
			JobZip = "";
			JobNumber = "";
			OrderType = ScheduleProOrderType.Unknown;
			NoCrew = false;
			DateEntered = null;
			ScheduledStartDate = null;
			ScheduledCompleteDate = null;
			ActualStartDate = null;
			ActualCompleteDate = null;
			PreWalkDate = null;
			ScheduledTimeSlot = "";
			ActualTimeSlot = "";
			ScheduledTimeID = 0;
			ActualTimeID = 0;
			Track1Description = "";
			Track2Description = "";
			Telephone1 = "";
			Telephone2 = "";
			UserChoice1 = 0;
			UserChoice2 = 0;
			Occupied = 0;
			Phase = "";
			Tract = "";
			Block = "";
			Lot = "";
			ScheduledBy = "";
			EditBy = "";
			EditReason = "";
			EditDate = null;
			TimeEntered = null;
			EditTime = null;
			FollowUpEmployee = "";
			FollowUpDescription = "";
			WarehousePrep = "";
			PrintWorkOrder = false;
			DeductCapacity = 0.0;
			HandHeld = false;
			Reschedule = "";
			AllDayJob = false;
			SkipSaturday = false;
			SkipSunday = false;
			SkipDayOff = false;
			SkipZeroCapacity = false;
			Stop = "";
			Cancelled = false;
			IsDeclined = false;
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
			OrderInternalNote = "";
			OrderCustomNote = "";
			WorkOrderCustomNote = "";
			ScheduleProJobNote = "";
			// Both collections start as null rather than empty, so a model with no lines or checks
			// serializes them as null.
			JobLines = null;
			JobChecks = null;			
		} 

	    /// <summary>
	    /// Chains to the parameterless constructor first, so a null inJob produces a model that
	    /// holds only the defaults.
	    /// </summary>
	    public ScheduleProJobJsonModel(ScheduleProJob inJob)
	        : this()
	    {
	        if (inJob != null)
	        {
	            // ScheduleProJob
	            JobID = inJob.JobID;
	            OrderNumber = inJob.OrderNumber;
	            CustomerName = inJob.CustomerName;
	            JobName = inJob.JobName;
	            CrewName = inJob.CrewName;
				SecondaryCrew = inJob.SecondaryCrew;
				DepotName = inJob.DepotName;
                DisplayStore = inJob.DisplayStore;
                Store = inJob.Store;
                Salesperson = inJob.Salesperson;
                Reference = inJob.Reference;
                JobStatus = inJob.JobStatus;
                JobStatusID = inJob.JobStatusID;
                LaborTotal = inJob.LaborTotal;
                MaterialTotal = inJob.MaterialTotal;
                JobTotal = inJob.JobTotal;
                JobAddress = inJob.JobAddress;
                JobAddress2 = inJob.JobAddress2;
                JobCity = inJob.JobCity;
                JobState = inJob.JobState;
                JobZip = inJob.JobZip;
                JobNumber = inJob.JobNumber;
                OrderType = inJob.OrderType;
                NoCrew = inJob.NoCrew;
                DateEntered = inJob.DateEntered;
                ScheduledStartDate = inJob.ScheduledStartDate;
                ScheduledCompleteDate = inJob.ScheduledCompleteDate;
                ActualStartDate = inJob.ActualStartDate;
                ActualCompleteDate = inJob.ActualCompleteDate;
                PreWalkDate = inJob.PreWalkDate;
                ScheduledTimeSlot = inJob.ScheduledTimeSlot;
                ActualTimeSlot = inJob.ActualTimeSlot;
                ScheduledTimeID = inJob.ScheduledTimeID;
                ActualTimeID = inJob.ActualTimeID;
                Track1Description = inJob.Track1Description;
                Track2Description = inJob.Track2Description;
                // Phones are stored as strings produced by JsonHelper.TelephoneToJson;
                // GenerateModel reverses this with TelephoneFromJson.
                Telephone1 = JsonHelper.TelephoneToJson(inJob.Telephone1);
                Telephone2 = JsonHelper.TelephoneToJson(inJob.Telephone2);
                UserChoice1 = inJob.UserChoice1;
                UserChoice2 = inJob.UserChoice2;
                Occupied = inJob.Occupied;
                Phase = inJob.Phase;
                Tract = inJob.Tract;
                Block = inJob.Block;
                Lot = inJob.Lot;
                ScheduledBy = inJob.ScheduledBy;
                EditBy = inJob.EditBy;
                EditReason = inJob.EditReason;
                EditDate = inJob.EditDate;
                TimeEntered = inJob.TimeEntered;
                EditTime = inJob.EditTime;
                FollowUpEmployee = inJob.FollowUpEmployee;
                FollowUpDescription = inJob.FollowUpDescription;
                WarehousePrep = inJob.WarehousePrep;
                PrintWorkOrder = inJob.PrintWorkOrder;
                DeductCapacity = inJob.DeductCapacity;
                HandHeld = inJob.HandHeld;
                Reschedule = inJob.Reschedule;
                AllDayJob = inJob.AllDayJob;
                SkipSaturday = inJob.SkipSaturday;
                SkipSunday = inJob.SkipSunday;
                SkipDayOff = inJob.SkipDayOff;
                SkipZeroCapacity = inJob.SkipZeroCapacity;
                Stop = inJob.Stop;
                Cancelled = inJob.Cancelled;
                IsDeclined = inJob.IsDeclined;
	            InsertedBy = inJob.InsertedBy;
	            InsertedDateTime = inJob.InsertedDateTime;
	            LastChangedBy = inJob.LastChangedBy;
	            LastChangedDateTime = inJob.LastChangedDateTime;
	            // Only the Html text of each note is carried; when the source note object is null
	            // the property keeps the empty string from the default constructor.
	            if (inJob.OrderInternalNote != null)
	            {
	                OrderInternalNote = inJob.OrderInternalNote.Html;
	            }
	            if (inJob.OrderCustomNote != null)
	            {
	                OrderCustomNote = inJob.OrderCustomNote.Html;
	            }
	            if (inJob.WorkOrderCustomNote != null)
	            {
	                WorkOrderCustomNote = inJob.WorkOrderCustomNote.Html;
	            }
	            if (inJob.ScheduleProJobNote != null)
	            {
	                ScheduleProJobNote = inJob.ScheduleProJobNote.Html;
	            }

                // A list is created only when the source has at least one line, so 0 lines leave
                // JobLines null, while 3 lines give a list of 3 ScheduleProLineJsonModel in the
                // same order.
                if (inJob.JobLines != null && inJob.JobLines.Count > 0)
                {
                    JobLines = new List<ScheduleProLineJsonModel>();
                    foreach (ScheduleProLine line in inJob.JobLines)
                    {
                        JobLines.Add(new ScheduleProLineJsonModel(line));
                    }
                }
	            // Same rule as for the lines: an empty or null source list of checks leaves
	            // JobChecks null.
	            if (inJob.JobChecks != null && inJob.JobChecks.Count > 0)
	            {
	                JobChecks = new List<JobCheckJsonModel>();
	                foreach (JobCheck check in inJob.JobChecks)
	                {
	                    JobChecks.Add(new JobCheckJsonModel(check));
	                }
	            }
	        }
	    }

		// ScheduleProJob
		[JsonProperty]
		public int JobID { get; set; }
		[JsonProperty]
		public string OrderNumber { get; set; }
		[JsonProperty]
		public string CustomerName { get; set; }
		[JsonProperty]
		public string JobName { get; set; }
		[JsonProperty]
		public string CrewName { get; set; }
		[JsonProperty]
		public string SecondaryCrew { get; set; }
		[JsonProperty]
		public string DepotName { get; set; }
		/// <summary>
		/// Get-only, like LaborTotal, JobStatus, ScheduledTimeSlot and ActualTimeSlot; these are
		/// assigned only in the constructors, and GenerateModel does not write them to the domain
		/// job, so that job keeps the values built from the stored header.
		/// </summary>
		[JsonProperty]
		public string DisplayStore { get; }
		[JsonProperty]
		public int Store { get; set; }
		[JsonProperty]
		public string Salesperson { get; set; }
		[JsonProperty]
		public string Reference { get; set; }
        [JsonProperty]
        public double LaborTotal { get; }
        [JsonProperty]
        public double MaterialTotal { get; set; }
        [JsonProperty]
        public double JobTotal { get; set; }
        [JsonProperty]
        public string JobStatus { get; }
        /// <summary>
        /// The numeric status is what GenerateModel writes back; the JobStatus text is output only.
        /// </summary>
        [JsonProperty]
        public byte JobStatusID { get; set; }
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
		public string JobNumber { get; set; }
		/// <summary>
		/// The converter receives ScheduleProOrderType.Unknown as its argument, the same value the
		/// parameterless constructor uses as the default.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), ScheduleProOrderType.Unknown)]
		public ScheduleProOrderType OrderType { get; set; }
		[JsonProperty]
		public bool NoCrew { get; set; }
		/// <summary>
		/// Date fields go through the Zenlavo converter; a null date stays null.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date DateEntered { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date ScheduledStartDate { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date ScheduledCompleteDate { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date ActualStartDate { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date ActualCompleteDate { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date PreWalkDate { get; set; }
        [JsonProperty]
        public string ScheduledTimeSlot { get; }
        [JsonProperty]
        public string ActualTimeSlot { get; }
        /// <summary>
        /// GenerateModel writes back these time IDs, not the time-slot strings.
        /// </summary>
        [JsonProperty]
		public byte ScheduledTimeID { get; set; }
		[JsonProperty]
		public byte ActualTimeID { get; set; }
		[JsonProperty]
		public string Track1Description { get; set; }
		[JsonProperty]
		public string Track2Description { get; set; }
		/// <summary>
		/// Holds the string form from JsonHelper, not the domain phone type.
		/// </summary>
		[JsonProperty]
		public string Telephone1 { get; set; }
		[JsonProperty]
		public string Telephone2 { get; set; }
		[JsonProperty]
		public byte UserChoice1 { get; set; }
		[JsonProperty]
		public byte UserChoice2 { get; set; }
		[JsonProperty]
		public byte Occupied { get; set; }
		[JsonProperty]
		public string Phase { get; set; }
		[JsonProperty]
		public string Tract { get; set; }
		[JsonProperty]
		public string Block { get; set; }
		[JsonProperty]
		public string Lot { get; set; }
		[JsonProperty]
		public string ScheduledBy { get; set; }
		[JsonProperty]
		public string EditBy { get; set; }
		[JsonProperty]
		public string EditReason { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date EditDate { get; set; }
		/// <summary>
		/// Times use the Zenlavo time converter, while the date fields use the date converter.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoTimeConverter))]
		public Time TimeEntered { get; set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoTimeConverter))]
		public Time EditTime { get; set; }
		[JsonProperty]
		public string FollowUpEmployee { get; set; }
		[JsonProperty]
		public string FollowUpDescription { get; set; }
		[JsonProperty]
		public string WarehousePrep { get; set; }
		[JsonProperty]
		public bool PrintWorkOrder { get; set; }
		[JsonProperty]
		public double DeductCapacity { get; set; }
		[JsonProperty]
		public bool HandHeld { get; set; }
		[JsonProperty]
		public string Reschedule { get; set; }
		[JsonProperty]
		public bool AllDayJob { get; set; }
		[JsonProperty]
		public bool SkipSaturday { get; set; }
		[JsonProperty]
		public bool SkipSunday { get; set; }
		[JsonProperty]
		public bool SkipDayOff { get; set; }
		[JsonProperty]
		public bool SkipZeroCapacity { get; set; }
		[JsonProperty]
		public string Stop { get; set; }
        [JsonProperty]
        public bool Cancelled { get; set; }
        [JsonProperty]
        public bool IsDeclined { get; set; }
        [JsonProperty]
		public string InsertedBy { get; set; }
		/// <summary>
		/// Audit timestamps use plain DateTime? with default Newtonsoft handling, not the Zenlavo
		/// date or time converters.
		/// </summary>
		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }
		[JsonProperty]
		public string LastChangedBy { get; set; }
		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// These four notes hold HTML text taken from the Html property of the matching note
		/// objects on the domain job.
		/// </summary>
		[JsonProperty]
		public string OrderInternalNote { get; set; }
		[JsonProperty]
		public string OrderCustomNote { get; set; }
		[JsonProperty]
		public string WorkOrderCustomNote { get; set; }
		[JsonProperty]
		public string ScheduleProJobNote { get; set; }

		/// <summary>
		/// Null when the source job had no lines; each item converts itself back through its own
		/// GenerateModel.
		/// </summary>
		[JsonProperty]
		public List<ScheduleProLineJsonModel> JobLines { get; set; }

		[JsonProperty]
		public List<JobCheckJsonModel> JobChecks { get; set; }

	    /// <summary>
	    /// Builds the domain job in two steps: it loads the header for JobID and constructs a
	    /// ScheduleProJob from it without comments, then overwrites the fields listed below from
	    /// this model. Any field not assigned here keeps the value that came from the header.
	    /// </summary>
	    public ScheduleProJob GenerateModel()
	    {
	        // JobID is the only value used to find the stored header, so it must name the job that
	        // this JSON describes.
	        XJOBHDR xJobHdr = XJOBHDR.Get(JobID);
	        ScheduleProJob job = new ScheduleProJob(xJobHdr, loadComments: false);

            // ScheduleProJob
            job.OrderNumber = OrderNumber;
            job.OrderType = OrderType;
            job.CustomerName = CustomerName;
            job.JobName = JobName;
            job.CrewName = CrewName;
            job.SecondaryCrew = SecondaryCrew;
            job.DepotName = DepotName;
            job.Store = Store;
            job.Salesperson = Salesperson;
            job.Reference = Reference;
            job.JobStatusID = JobStatusID;
            job.JobAddress = JobAddress;
            job.JobAddress2 = JobAddress2;
            job.JobCity = JobCity;
            job.JobState = JobState;
            job.JobZip = JobZip;
            job.JobNumber = JobNumber;
            job.NoCrew = NoCrew;
            job.DateEntered = DateEntered;
            job.ScheduledStartDate = ScheduledStartDate;
            job.ScheduledCompleteDate = ScheduledCompleteDate;
            job.ActualStartDate = ActualStartDate;
            job.ActualCompleteDate = ActualCompleteDate;
            job.PreWalkDate = PreWalkDate;
            job.ScheduledTimeID = ScheduledTimeID;
            job.ActualTimeID = ActualTimeID;
            job.Track1Description = Track1Description;
            job.Track2Description = Track2Description;
            // Reverses the string form written by TelephoneToJson in the constructor.
            job.Telephone1 = JsonHelper.TelephoneFromJson(Telephone1);
            job.Telephone2 = JsonHelper.TelephoneFromJson(Telephone2);
            job.UserChoice1 = UserChoice1;
            job.UserChoice2 = UserChoice2;
            job.Occupied = Occupied;
            job.Phase = Phase;
            job.Tract = Tract;
            job.Block = Block;
            job.Lot = Lot;
            job.ScheduledBy = ScheduledBy;
            job.EditBy = EditBy;
            job.EditReason = EditReason;
            job.EditDate = EditDate;
            job.TimeEntered = TimeEntered;
            job.EditTime = EditTime;
            job.FollowUpEmployee = FollowUpEmployee;
            job.FollowUpDescription = FollowUpDescription;
            job.WarehousePrep = WarehousePrep;
            job.PrintWorkOrder = PrintWorkOrder;
            job.DeductCapacity = DeductCapacity;
            job.HandHeld = HandHeld;
            job.Reschedule = Reschedule;
            job.AllDayJob = AllDayJob;
            job.SkipSaturday = SkipSaturday;
            job.SkipSunday = SkipSunday;
            job.SkipDayOff = SkipDayOff;
            job.SkipZeroCapacity = SkipZeroCapacity;
            job.Stop = Stop;
            job.Cancelled = Cancelled;
            job.IsDeclined = IsDeclined;
            // A note's Html is written only when the job built from the header already has that
            // note object; when it is null, the JSON text for that note is not applied.
            if (job.OrderInternalNote != null)
	        {
	            job.OrderInternalNote.Html = OrderInternalNote;
	        }
	        if (job.OrderCustomNote != null)
	        {
	            job.OrderCustomNote.Html = OrderCustomNote;
	        }
	        if (job.WorkOrderCustomNote != null)
	        {
	            job.WorkOrderCustomNote.Html = WorkOrderCustomNote;
	        }
	        if (job.ScheduleProJobNote != null)
	        {
	            job.ScheduleProJobNote.Html = ScheduleProJobNote;
	        }

            // Lines are appended to the JobLines list the ScheduleProJob constructor provides
            // rather than replacing it; a null JobLines adds nothing.
            if (JobLines != null)
            {
                foreach (ScheduleProLineJsonModel lineJson in JobLines)
                {
                    // Each line model builds its own domain line, and the lines are added in JSON
                    // order.
                    ScheduleProLine line = lineJson.GenerateModel();
                    job.JobLines.Add(line);
                }
            }
	        // Unlike the lines, checks replace job.JobChecks with a new list; a null JobChecks
	        // leaves whatever the header-based constructor set.
	        if (JobChecks != null)
	        {
	            job.JobChecks = new List<JobCheck>();
	            foreach (JobCheckJsonModel jobCheckJson in JobChecks)
	            {
	                JobCheck jobCheck = jobCheckJson.GenerateModel();
	                job.JobChecks.Add(jobCheck);
	            }
	        }

	        // The returned job is a new object built in this method; nothing is saved here.
	        return job;
	    }
	}


    // ----------------- ScheduleProJobWithLocksJsonModel -----------------


	[JsonObject]
	public class ScheduleProJobWithLocksJsonModel
	{
		/// <summary>
		/// Starts with all three parts null, and deserialization assigns whichever of job, job lock
		/// and order lock appear in the JSON.
		/// </summary>
		public ScheduleProJobWithLocksJsonModel()
		{ 
			Job = null;
			JobLock = null;
			OrderLock = null;
		}

		/// <summary>
		/// Reuses the full job model, so the same converters and defaults apply to the nested job.
		/// </summary>
		[JsonProperty]
		public ScheduleProJobJsonModel Job { get; set; }
		/// <summary>
		/// The job lock and the order lock are separate entries, and either can stay null.
		/// </summary>
		[JsonProperty]
		public LockEntryJsonModel JobLock { get; set; }
		[JsonProperty]
		public LockEntryJsonModel OrderLock { get; set; }
	}


	/// <summary>
	/// Carries one job check result: its type, restriction level, message text and an optional
	/// override flag.
	/// </summary>
	[JsonObject]
	public class JobCheckJsonModel
	{
		/// <summary>
		/// The converter receives JobCheckType.Unknown as its argument, matching the default set in
		/// the parameterless constructor.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), JobCheckType.Unknown)]
		public JobCheckType JobCheckType { get; set; }
		/// <summary>
		/// The converter receives MessageValue.NoMessage as its argument, the same value the
		/// parameterless constructor uses as the default.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), MessageValue.NoMessage)]
		public MessageValue RestrictLevel { get; set; }
		[JsonProperty]
		public string Message { get; set; }
		/// <summary>
		/// Nullable, so null stays distinct from an explicit true or false, and null is also the
		/// default.
		/// </summary>
		[JsonProperty]
		public bool? Override { get; set; }

		/// <summary>
		/// Gives deserialization its defaults: Unknown type, NoMessage level, empty message and a
		/// null override.
		/// </summary>
		public JobCheckJsonModel()
		{
		    JobCheckType = JobCheckType.Unknown;
		    RestrictLevel = MessageValue.NoMessage;
		    Message = "";
		    Override = null;
		}

		/// <summary>
		/// Runs the parameterless constructor first and then copies all four values from the domain
		/// check.
		/// </summary>
		public JobCheckJsonModel(JobCheck inJobCheck)
			: this()
		{
		    JobCheckType = inJobCheck.JobCheckType;
		    RestrictLevel = inJobCheck.RestrictLevel;
		    Message = inJobCheck.Message;
		    Override = inJobCheck.Override;
		}

		/// <summary>
		/// Builds a new JobCheck from the four values in the order type, restriction level, message
		/// and override.
		/// </summary>
		public JobCheck GenerateModel()
		{
		    return new JobCheck(JobCheckType, RestrictLevel, Message, Override);
		}
	}
}
