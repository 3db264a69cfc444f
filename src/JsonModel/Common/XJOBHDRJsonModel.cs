/*
 * Converts XJOBHDR job header records to and from a shape that Newtonsoft.Json can write and read.
 * Going out, the public constructor copies each field from a record, and ToJsonModel does the same
 * for a whole list. Coming in, Json.NET builds an instance through the private constructor and
 * fills its properties, and then GenerateModel copies them onto a record fetched by JobID or onto
 * a new one. Date and Time properties are read and written by the Zenlavo converters, and
 * JsonHelper reshapes the two telephone fields on the way out and back. Equality and hashing
 * depend on JobID alone.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// JSON form of an XJOBHDR job header. Dates and times go through the Zenlavo converters, and
    /// phone numbers go through JsonHelper in both directions.
    /// </summary>
    [JsonObject]
    public class XJOBHDRJsonModel
    {
		#region Constructors

		/// <summary>
		/// Json.NET calls this non-public constructor when deserializing and then sets only the
		/// properties present in the JSON, so any property the JSON omits keeps the default given
		/// here. For example, {"JobID":5} yields DepotName "", NoCrew false and DateEntered null.
		/// Strings start empty rather than null, and Date, Time and DateTime? values start as null.
		/// An explicit null in the JSON still replaces the empty string.
		/// </summary>
		[JsonConstructor]
		private XJOBHDRJsonModel()
		{
			this.JobID = 0;
			this.DateEntered = null;
			this.DepotName = "";
			this.Reference = "";
			this.Inv_Num = "";
			this.Salesperson = "";
			this.Cust_Name = "";
			this.JobName = "";
			this.JobCity = "";
			this.CrewName = "";
			this.SchStartDate = null;
			this.SchCompDate = null;
			this.Track1Description = "";
			this.Track2Description = "";
			this.ActualStartDate = null;
			this.ActualCompDate = null;
			this.NoCrew = false;
			this.NoOrder = 0;
			this.JobCompleted = 0;
			this.JobNumber = "";
			this.ScheduledBy = "";
			this.EditBy = "";
			this.EditReason = "";
			this.EditDate = null;
			this.FollowUpEmployee = "";
			this.FollowUpDescription = "";
			this.WarehousePrep = "";
			this.SchTimeID = 0;
			this.ActTimeID = 0;
			this.JobState = "";
			this.JobZip = "";
			this.JobAddress = "";
			this.Telephone1 = "";
			this.Telephone2 = "";
			this.UserChoice1 = 0;
			this.UserChoice2 = 0;
			this.Stop = "";
			this.PrintRFMSWO = false;
			this.DeductCapacity = 0;
			this.Unused = "";
			this.Occupied = 0;
			this.HandHeld = false;
			this.Reschedule = "";
			this.SecondaryCrew = "";
			this.TimeEntered = null;
			this.EditTime = null;
			this.JobAddress2 = "";
			this.AllDayJob = false;
			this.SkipSat = false;
			this.SkipSun = false;
			this.SkipDayOff = false;
			this.SkipZeroCap = false;
			this.Switch1 = 0;
			this.Switch2 = 0;
			this.Switch3 = 0;
			this.Switch4 = 0;
			this.Field1 = "";
			this.Mp2ID = 0;
			this.Cancelled = false;
			this.Store_Code = 0;
			this.Phase = "";
			this.Tract = "";
			this.Block = "";
			this.Lot = "";
			this.PreWalkDate = null;
			this.IPM_IsDeclined = false;
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
		}

		/// <summary>
		/// Chaining to the private constructor first means a null record gives an instance that
		/// holds only the defaults, instead of throwing.
		/// </summary>
		public XJOBHDRJsonModel(XJOBHDR xjobhdr)
			: this()
		{
			if (xjobhdr != null)
			{
				this.JobID = xjobhdr.JobID;
				this.DateEntered = xjobhdr.DateEntered;
				this.DepotName = xjobhdr.DepotName;
				this.Reference = xjobhdr.Reference;
				this.Inv_Num = xjobhdr.Inv_Num;
				this.Salesperson = xjobhdr.Salesperson;
				this.Cust_Name = xjobhdr.Cust_Name;
				this.JobName = xjobhdr.JobName;
				this.JobCity = xjobhdr.JobCity;
				this.CrewName = xjobhdr.CrewName;
				this.SchStartDate = xjobhdr.SchStartDate;
				this.SchCompDate = xjobhdr.SchCompDate;
				this.Track1Description = xjobhdr.Track1Description;
				this.Track2Description = xjobhdr.Track2Description;
				this.ActualStartDate = xjobhdr.ActualStartDate;
				this.ActualCompDate = xjobhdr.ActualCompDate;
				this.NoCrew = xjobhdr.NoCrew;
				this.NoOrder = xjobhdr.NoOrder;
				this.JobCompleted = xjobhdr.JobCompleted;
				this.JobNumber = xjobhdr.JobNumber;
				this.ScheduledBy = xjobhdr.ScheduledBy;
				this.EditBy = xjobhdr.EditBy;
				this.EditReason = xjobhdr.EditReason;
				this.EditDate = xjobhdr.EditDate;
				this.FollowUpEmployee = xjobhdr.FollowUpEmployee;
				this.FollowUpDescription = xjobhdr.FollowUpDescription;
				this.WarehousePrep = xjobhdr.WarehousePrep;
				this.SchTimeID = xjobhdr.SchTimeID;
				this.ActTimeID = xjobhdr.ActTimeID;
				this.JobState = xjobhdr.JobState;
				this.JobZip = xjobhdr.JobZip;
				this.JobAddress = xjobhdr.JobAddress;
				// Telephone values are kept in whatever JSON form JsonHelper produces.
				// GenerateModel reverses this with TelephoneFromJson, so the two calls must stay
				// paired if either side changes.
				this.Telephone1 = JsonHelper.TelephoneToJson( xjobhdr.Telephone1 );
				this.Telephone2 = JsonHelper.TelephoneToJson( xjobhdr.Telephone2 );
				this.UserChoice1 = xjobhdr.UserChoice1;
				this.UserChoice2 = xjobhdr.UserChoice2;
				this.Stop = xjobhdr.Stop;
				this.PrintRFMSWO = xjobhdr.PrintRFMSWO;
				this.DeductCapacity = xjobhdr.DeductCapacity;
				this.Unused = xjobhdr.Unused;
				this.Occupied = xjobhdr.Occupied;
				this.HandHeld = xjobhdr.HandHeld;
				this.Reschedule = xjobhdr.Reschedule;
				this.SecondaryCrew = xjobhdr.SecondaryCrew;
				this.TimeEntered = xjobhdr.TimeEntered;
				this.EditTime = xjobhdr.EditTime;
				this.JobAddress2 = xjobhdr.JobAddress2;
				this.AllDayJob = xjobhdr.AllDayJob;
				this.SkipSat = xjobhdr.SkipSat;
				this.SkipSun = xjobhdr.SkipSun;
				this.SkipDayOff = xjobhdr.SkipDayOff;
				this.SkipZeroCap = xjobhdr.SkipZeroCap;
				this.Switch1 = xjobhdr.Switch1;
				this.Switch2 = xjobhdr.Switch2;
				this.Switch3 = xjobhdr.Switch3;
				this.Switch4 = xjobhdr.Switch4;
				this.Field1 = xjobhdr.Field1;
				this.Mp2ID = xjobhdr.Mp2ID;
				this.Cancelled = xjobhdr.Cancelled;
				this.Store_Code = xjobhdr.Store_Code;
				this.Phase = xjobhdr.Phase;
				this.Tract = xjobhdr.Tract;
				this.Block = xjobhdr.Block;
				this.Lot = xjobhdr.Lot;
				this.PreWalkDate = xjobhdr.PreWalkDate;
				this.IPM_IsDeclined = xjobhdr.IPM_IsDeclined;
				this.InsertedBy = xjobhdr.InsertedBy;
				this.InsertedDateTime = xjobhdr.InsertedDateTime;
				this.LastChangedBy = xjobhdr.LastChangedBy;
				this.LastChangedDateTime = xjobhdr.LastChangedDateTime;
			}
		}

		#endregion
        #region Static Methods

        /// <summary>
        /// Maps the records one by one and keeps their order. A null list gives an empty list
        /// rather than null. A null entry becomes a default-filled model instead of being skipped,
        /// so the result always has as many items as the input.
        /// </summary>
        public static List<XJOBHDRJsonModel> ToJsonModel(List<XJOBHDR> models)
		{
			// A new list is built on every call, so callers can change it freely.
			List<XJOBHDRJsonModel> result = new List<XJOBHDRJsonModel>();
			if (models != null)
			{
				foreach (XJOBHDR model in models)
				{
					result.Add( new XJOBHDRJsonModel( model ) );
				}
			}
			return result;
		}

		#endregion

		#region Properties

		[JsonProperty]
		public int JobID { get; set; }
		/// <summary>
		/// ZenlavoDateConverter reads and writes the Date type here and on every other Date
		/// property. A Date property added without this attribute would not go through that
		/// converter.
		/// </summary>
		[JsonProperty]
		[JsonConverter( typeof( ZenlavoDateConverter ) )]
		public Date DateEntered { get; set; }
		[JsonProperty]
		public string DepotName { get; set; }
		[JsonProperty]
		public string Reference { get; set; }
		[JsonProperty]
		public string Inv_Num { get; set; }
		[JsonProperty]
		public string Salesperson { get; set; }
		[JsonProperty]
		public string Cust_Name { get; set; }
		[JsonProperty]
		public string JobName { get; set; }
		[JsonProperty]
		public string JobCity { get; set; }
		[JsonProperty]
		public string CrewName { get; set; }
		[JsonProperty]
		[JsonConverter( typeof( ZenlavoDateConverter ) )]
		public Date SchStartDate { get; set; }
		[JsonProperty]
		[JsonConverter( typeof( ZenlavoDateConverter ) )]
		public Date SchCompDate { get; set; }
		[JsonProperty]
		public string Track1Description { get; set; }
		[JsonProperty]
		public string Track2Description { get; set; }
		[JsonProperty]
		[JsonConverter( typeof( ZenlavoDateConverter ) )]
		public Date ActualStartDate { get; set; }
		[JsonProperty]
		[JsonConverter( typeof( ZenlavoDateConverter ) )]
		public Date ActualCompDate { get; set; }
		[JsonProperty]
		public bool NoCrew { get; set; }
		/// <summary>
		/// Byte fields such as this one can hold only 0 to 255, on both sides of the mapping.
		/// </summary>
		[JsonProperty]
		public byte NoOrder { get; set; }
		[JsonProperty]
		public byte JobCompleted { get; set; }
		[JsonProperty]
		public string JobNumber { get; set; }
		[JsonProperty]
		public string ScheduledBy { get; set; }
		[JsonProperty]
		public string EditBy { get; set; }
		[JsonProperty]
		public string EditReason { get; set; }
		[JsonProperty]
		[JsonConverter( typeof( ZenlavoDateConverter ) )]
		public Date EditDate { get; set; }
		[JsonProperty]
		public string FollowUpEmployee { get; set; }
		[JsonProperty]
		public string FollowUpDescription { get; set; }
		[JsonProperty]
		public string WarehousePrep { get; set; }
		[JsonProperty]
		public byte SchTimeID { get; set; }
		[JsonProperty]
		public byte ActTimeID { get; set; }
		[JsonProperty]
		public string JobState { get; set; }
		[JsonProperty]
		public string JobZip { get; set; }
		[JsonProperty]
		public string JobAddress { get; set; }
		[JsonProperty]
		public string Telephone1 { get; set; }
		[JsonProperty]
		public string Telephone2 { get; set; }
		[JsonProperty]
		public byte UserChoice1 { get; set; }
		[JsonProperty]
		public byte UserChoice2 { get; set; }
		[JsonProperty]
		public string Stop { get; set; }
		[JsonProperty]
		public bool PrintRFMSWO { get; set; }
		/// <summary>
		/// DeductCapacity is the only floating-point field, and it is copied as a double in both
		/// directions.
		/// </summary>
		[JsonProperty]
		public double DeductCapacity { get; set; }
		[JsonProperty]
		public string Unused { get; set; }
		[JsonProperty]
		public byte Occupied { get; set; }
		[JsonProperty]
		public bool HandHeld { get; set; }
		[JsonProperty]
		public string Reschedule { get; set; }
		[JsonProperty]
		public string SecondaryCrew { get; set; }
		/// <summary>
		/// Time values use ZenlavoTimeConverter, the time counterpart of the Date converter.
		/// </summary>
		[JsonProperty]
		[JsonConverter( typeof( ZenlavoTimeConverter ) )]
		public Time TimeEntered { get; set; }
		[JsonProperty]
		[JsonConverter( typeof( ZenlavoTimeConverter ) )]
		public Time EditTime { get; set; }
		[JsonProperty]
		public string JobAddress2 { get; set; }
		[JsonProperty]
		public bool AllDayJob { get; set; }
		[JsonProperty]
		public bool SkipSat { get; set; }
		[JsonProperty]
		public bool SkipSun { get; set; }
		[JsonProperty]
		public bool SkipDayOff { get; set; }
		[JsonProperty]
		public bool SkipZeroCap { get; set; }
		[JsonProperty]
		public byte Switch1 { get; set; }
		[JsonProperty]
		public byte Switch2 { get; set; }
		[JsonProperty]
		public byte Switch3 { get; set; }
		[JsonProperty]
		public byte Switch4 { get; set; }
		[JsonProperty]
		public string Field1 { get; set; }
		[JsonProperty]
		public int Mp2ID { get; set; }
		[JsonProperty]
		public bool Cancelled { get; set; }
		[JsonProperty]
		public int Store_Code { get; set; }
		[JsonProperty]
		public string Phase { get; set; }
		[JsonProperty]
		public string Tract { get; set; }
		[JsonProperty]
		public string Block { get; set; }
		[JsonProperty]
		public string Lot { get; set; }
		[JsonProperty]
		[JsonConverter( typeof( ZenlavoDateConverter ) )]
		public Date PreWalkDate { get; set; }
		[JsonProperty]
		public bool IPM_IsDeclined { get; set; }
		[JsonProperty]
		public string InsertedBy { get; set; }
		/// <summary>
		/// The DateTime? audit stamps carry no converter attribute, so Json.NET's own date format
		/// and null handling apply to them.
		/// </summary>
		[JsonProperty]
		public System.DateTime? InsertedDateTime { get; set; }
		[JsonProperty]
		public string LastChangedBy { get; set; }
		[JsonProperty]
		public System.DateTime? LastChangedDateTime { get; set; }

		#endregion

		#region Methods

		/// <summary>
		/// Turns the deserialized values back into an XJOBHDR. If XJOBHDR.Get finds a record with
		/// this JobID, that record is reused; otherwise a fresh instance is made. Either way, every
		/// mapped field is overwritten, audit fields included. So a property that the JSON omitted
		/// writes its default ("", 0, false or null) over the stored value instead of leaving it
		/// alone.
		/// </summary>
		public XJOBHDR GenerateModel()
		{
			XJOBHDR model = XJOBHDR.Get( JobID );
			if (model == null) model = new XJOBHDR();

			// JobID is assigned even on a fetched record, so a new instance also carries the
			// requested key.
			model.JobID = this.JobID;
			model.DateEntered = this.DateEntered;
			model.DepotName = this.DepotName;
			model.Reference = this.Reference;
			model.Inv_Num = this.Inv_Num;
			model.Salesperson = this.Salesperson;
			model.Cust_Name = this.Cust_Name;
			model.JobName = this.JobName;
			model.JobCity = this.JobCity;
			model.CrewName = this.CrewName;
			model.SchStartDate = this.SchStartDate;
			model.SchCompDate = this.SchCompDate;
			model.Track1Description = this.Track1Description;
			model.Track2Description = this.Track2Description;
			model.ActualStartDate = this.ActualStartDate;
			model.ActualCompDate = this.ActualCompDate;
			model.NoCrew = this.NoCrew;
			model.NoOrder = this.NoOrder;
			model.JobCompleted = this.JobCompleted;
			model.JobNumber = this.JobNumber;
			model.ScheduledBy = this.ScheduledBy;
			model.EditBy = this.EditBy;
			model.EditReason = this.EditReason;
			model.EditDate = this.EditDate;
			model.FollowUpEmployee = this.FollowUpEmployee;
			model.FollowUpDescription = this.FollowUpDescription;
			model.WarehousePrep = this.WarehousePrep;
			model.SchTimeID = this.SchTimeID;
			model.ActTimeID = this.ActTimeID;
			model.JobState = this.JobState;
			model.JobZip = this.JobZip;
			model.JobAddress = this.JobAddress;
			// Reverses the outbound telephone conversion done in the constructor.
			model.Telephone1 = JsonHelper.TelephoneFromJson(this.Telephone1);
			model.Telephone2 = JsonHelper.TelephoneFromJson(this.Telephone2);
			model.UserChoice1 = this.UserChoice1;
			model.UserChoice2 = this.UserChoice2;
			model.Stop = this.Stop;
			model.PrintRFMSWO = this.PrintRFMSWO;
			model.DeductCapacity = this.DeductCapacity;
			model.Unused = this.Unused;
			model.Occupied = this.Occupied;
			model.HandHeld = this.HandHeld;
			model.Reschedule = this.Reschedule;
			model.SecondaryCrew = this.SecondaryCrew;
			model.TimeEntered = this.TimeEntered;
			model.EditTime = this.EditTime;
			model.JobAddress2 = this.JobAddress2;
			model.AllDayJob = this.AllDayJob;
			model.SkipSat = this.SkipSat;
			model.SkipSun = this.SkipSun;
			model.SkipDayOff = this.SkipDayOff;
			model.SkipZeroCap = this.SkipZeroCap;
			model.Switch1 = this.Switch1;
			model.Switch2 = this.Switch2;
			model.Switch3 = this.Switch3;
			model.Switch4 = this.Switch4;
			model.Field1 = this.Field1;
			model.Mp2ID = this.Mp2ID;
			model.Cancelled = this.Cancelled;
			model.Store_Code = this.Store_Code;
			model.Phase = this.Phase;
			model.Tract = this.Tract;
			model.Block = this.Block;
			model.Lot = this.Lot;
			model.PreWalkDate = this.PreWalkDate;
			model.IPM_IsDeclined = this.IPM_IsDeclined;
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;

			// Nothing here saves the record; the caller gets it back with every field assigned.
			return model;
		}

		/// <summary>
		/// Returns a fixed type name, not any field values.
		/// </summary>
		public override string ToString()
		{
			return "XJOBHDRJsonModel";
		}

		/// <summary>
		/// Two models are equal when their JobID values match, whatever their other fields hold.
		/// For example, two instances for JobID 12 with different JobName values compare equal, and
		/// so do two default instances, both with JobID 0.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is XJOBHDRJsonModel && ((XJOBHDRJsonModel)obj).JobID == this.JobID;
		}

		/// <summary>
		/// Hashes JobID only, which matches Equals, so a hash-based set keeps a single entry per
		/// JobID.
		/// </summary>
		public override int GetHashCode()
		{
			return this.JobID.GetHashCode();
		}

		#endregion
    }
}
