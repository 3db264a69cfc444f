/*
 * Carries job detail lines between the XJOBDTL model and JSON. The constructor copies every field
 * from a loaded XJOBDTL, and ToJsonModel does this for a list. After Newtonsoft.Json fills an
 * instance through the private constructor, GenerateModel loads the stored line by JobLineID, or
 * creates one, and overwrites all its fields. Date and time fields of the model's own Date and
 * Time types are written and read through dedicated converters rather than Json.NET's default
 * handling. Identity here is JobLineID, not a SeqNum.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class XJOBDTLJsonModel
    {
        /// <summary>
        /// Json.NET enters through this private constructor, so missing JSON properties stay at
        /// these defaults. Counts, units, rates and hours start at zero, flags at false, strings
        /// empty, and every date, time and audit timestamp null. GenerateModel copies them as they
        /// are, so a client that omits ActualUnits writes 0 onto the stored line.
        /// </summary>
        [JsonConstructor()]
        private XJOBDTLJsonModel()
        {
            this.JobLineID = 0;
            this.JobID = 0;
            this.DepotName = "";
            this.CrewName = "";
            this.Inv_Num = "";
            this.Inv_Type = "";
            this.Line_Num = 0;
            this.MaterialType = "";
            this.PC = "";
            this.Style = "";
            this.Color = "";
            this.UnitCode = "";
            this.ScheduledUnits = 0;
            this.ScheduledInstallDate = null;
            this.ActualUnits = 0;
            this.ActualInstallDate = null;
            this.ScheduledStartTime = null;
            this.ScheduledEndTime = null;
            this.ActualStartTime = null;
            this.ActualEndTime = null;
            this.Description = "";
            this.InsRecCreated = false;
            this.Unused = "";
            this.DeductCapacity = false;
            this.Switch1 = false;
            this.Switch2 = false;
            this.Field1 = "";
            this.Mp2LineId = 0;
            this.ProviderRate = 0;
            this.PercentComplete = 0;
            this.SkillSeqNum = 0;
            this.ProvRateSeqNum = 0;
            this.Hours = 0;
            this.SPLineStatus = "";
            this.ReleaseDate = null;
            this.IPM_IsDeclined = false;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Chains to the defaults, so a null xjobdtl gives JobLineID 0 and no null strings.
        /// Otherwise all forty values are copied across without any transformation.
        /// </summary>
        public XJOBDTLJsonModel(XJOBDTL xjobdtl) : this()
        {
            if (xjobdtl != null)
            {
                this.JobLineID = xjobdtl.JobLineID;
                this.JobID = xjobdtl.JobID;
                this.DepotName = xjobdtl.DepotName;
                this.CrewName = xjobdtl.CrewName;
                this.Inv_Num = xjobdtl.Inv_Num;
                this.Inv_Type = xjobdtl.Inv_Type;
                this.Line_Num = xjobdtl.Line_Num;
                this.MaterialType = xjobdtl.MaterialType;
                this.PC = xjobdtl.PC;
                this.Style = xjobdtl.Style;
                this.Color = xjobdtl.Color;
                this.UnitCode = xjobdtl.UnitCode;
                this.ScheduledUnits = xjobdtl.ScheduledUnits;
                this.ScheduledInstallDate = xjobdtl.ScheduledInstallDate;
                this.ActualUnits = xjobdtl.ActualUnits;
                this.ActualInstallDate = xjobdtl.ActualInstallDate;
                this.ScheduledStartTime = xjobdtl.ScheduledStartTime;
                this.ScheduledEndTime = xjobdtl.ScheduledEndTime;
                this.ActualStartTime = xjobdtl.ActualStartTime;
                this.ActualEndTime = xjobdtl.ActualEndTime;
                this.Description = xjobdtl.Description;
                this.InsRecCreated = xjobdtl.InsRecCreated;
                this.Unused = xjobdtl.Unused;
                this.DeductCapacity = xjobdtl.DeductCapacity;
                this.Switch1 = xjobdtl.Switch1;
                this.Switch2 = xjobdtl.Switch2;
                this.Field1 = xjobdtl.Field1;
                this.Mp2LineId = xjobdtl.Mp2LineId;
                this.ProviderRate = xjobdtl.ProviderRate;
                this.PercentComplete = xjobdtl.PercentComplete;
                this.SkillSeqNum = xjobdtl.SkillSeqNum;
                this.ProvRateSeqNum = xjobdtl.ProvRateSeqNum;
                this.Hours = xjobdtl.Hours;
                this.SPLineStatus = xjobdtl.SPLineStatus;
                this.ReleaseDate = xjobdtl.ReleaseDate;
                this.IPM_IsDeclined = xjobdtl.IPM_IsDeclined;
                this.InsertedBy = xjobdtl.InsertedBy;
                this.InsertedDateTime = xjobdtl.InsertedDateTime;
                this.LastChangedBy = xjobdtl.LastChangedBy;
                this.LastChangedDateTime = xjobdtl.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public Int32 JobLineID { get; set; }

        [JsonProperty]
        public Int32 JobID { get; set; }

        [JsonProperty]
        public String DepotName { get; set; }

        [JsonProperty]
        public String CrewName { get; set; }

        [JsonProperty]
        public String Inv_Num { get; set; }

        [JsonProperty]
        public String Inv_Type { get; set; }

        [JsonProperty]
        public Int32 Line_Num { get; set; }

        [JsonProperty]
        public String MaterialType { get; set; }

        [JsonProperty]
        public String PC { get; set; }

        [JsonProperty]
        public String Style { get; set; }

        [JsonProperty]
        public String Color { get; set; }

        [JsonProperty]
        public String UnitCode { get; set; }

        [JsonProperty]
        public Double ScheduledUnits { get; set; }

        /// <summary>
        /// Json.NET hands this property to ZenlavoDateConverter both when writing and when reading,
        /// so its JSON form is whatever that converter produces rather than Json.NET's own.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(Converters.ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date ScheduledInstallDate { get; set; }

        [JsonProperty]
        public Double ActualUnits { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(Converters.ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date ActualInstallDate { get; set; }

        /// <summary>
        /// The scheduled and actual start and end times each pass through ZenlavoTimeConverter,
        /// kept apart from the Date fields. A change to either converter affects every property
        /// that names it.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(Converters.ZenlavoTimeConverter))]
        public Zenlavo.Model.Types.Time ScheduledStartTime { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(Converters.ZenlavoTimeConverter))]
        public Zenlavo.Model.Types.Time ScheduledEndTime { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(Converters.ZenlavoTimeConverter))]
        public Zenlavo.Model.Types.Time ActualStartTime { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(Converters.ZenlavoTimeConverter))]
        public Zenlavo.Model.Types.Time ActualEndTime { get; set; }

        [JsonProperty]
        public String Description { get; set; }

        [JsonProperty]
        public Boolean InsRecCreated { get; set; }

        [JsonProperty]
        public String Unused { get; set; }

        [JsonProperty]
        public Boolean DeductCapacity { get; set; }

        [JsonProperty]
        public Boolean Switch1 { get; set; }

        [JsonProperty]
        public Boolean Switch2 { get; set; }

        [JsonProperty]
        public String Field1 { get; set; }

        [JsonProperty]
        public Int32 Mp2LineId { get; set; }

        [JsonProperty]
        public Double ProviderRate { get; set; }

        [JsonProperty]
        public Double PercentComplete { get; set; }

        [JsonProperty]
        public Int32 SkillSeqNum { get; set; }

        [JsonProperty]
        public Int32 ProvRateSeqNum { get; set; }

        [JsonProperty]
        public Double Hours { get; set; }

        [JsonProperty]
        public String SPLineStatus { get; set; }

        /// <summary>
        /// ReleaseDate uses the same date converter as the two install dates, so all three share
        /// one JSON date format.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(Converters.ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date ReleaseDate { get; set; }

        [JsonProperty]
        public Boolean IPM_IsDeclined { get; set; }

        [JsonProperty]
        public String InsertedBy { get; set; }

        /// <summary>
        /// The audit timestamps are plain nullable DateTime values with no converter attribute, so
        /// Json.NET's default date handling applies to them, unlike the Date and Time fields.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        /// <summary>
        /// Builds the XJOBDTL to save. The lookup by JobLineID must run first so that an existing
        /// line is updated in place. When XJOBDTL.Get returns null, for instance when no line has
        /// that JobLineID, a fresh object is used. All forty fields are then overwritten, including
        /// JobLineID and the Inserted and LastChanged values, so the returned line matches the JSON
        /// field for field.
        /// </summary>
        public XJOBDTL GenerateModel()
        {
            XJOBDTL xjobdtl = XJOBDTL.Get(this.JobLineID);
            if (xjobdtl == null)
                xjobdtl = new XJOBDTL();
            // JobLineID is written back even though it was the lookup key, so a newly created
            // object carries the same id the client sent.
            xjobdtl.JobLineID = this.JobLineID;
            xjobdtl.JobID = this.JobID;
            xjobdtl.DepotName = this.DepotName;
            xjobdtl.CrewName = this.CrewName;
            xjobdtl.Inv_Num = this.Inv_Num;
            xjobdtl.Inv_Type = this.Inv_Type;
            xjobdtl.Line_Num = this.Line_Num;
            xjobdtl.MaterialType = this.MaterialType;
            xjobdtl.PC = this.PC;
            xjobdtl.Style = this.Style;
            xjobdtl.Color = this.Color;
            xjobdtl.UnitCode = this.UnitCode;
            xjobdtl.ScheduledUnits = this.ScheduledUnits;
            xjobdtl.ScheduledInstallDate = this.ScheduledInstallDate;
            xjobdtl.ActualUnits = this.ActualUnits;
            xjobdtl.ActualInstallDate = this.ActualInstallDate;
            xjobdtl.ScheduledStartTime = this.ScheduledStartTime;
            xjobdtl.ScheduledEndTime = this.ScheduledEndTime;
            xjobdtl.ActualStartTime = this.ActualStartTime;
            xjobdtl.ActualEndTime = this.ActualEndTime;
            xjobdtl.Description = this.Description;
            xjobdtl.InsRecCreated = this.InsRecCreated;
            xjobdtl.Unused = this.Unused;
            xjobdtl.DeductCapacity = this.DeductCapacity;
            xjobdtl.Switch1 = this.Switch1;
            xjobdtl.Switch2 = this.Switch2;
            xjobdtl.Field1 = this.Field1;
            xjobdtl.Mp2LineId = this.Mp2LineId;
            // Rate, percent and hours values are copied as they are, with no rounding or range
            // check in this direction either.
            xjobdtl.ProviderRate = this.ProviderRate;
            xjobdtl.PercentComplete = this.PercentComplete;
            xjobdtl.SkillSeqNum = this.SkillSeqNum;
            xjobdtl.ProvRateSeqNum = this.ProvRateSeqNum;
            xjobdtl.Hours = this.Hours;
            xjobdtl.SPLineStatus = this.SPLineStatus;
            xjobdtl.ReleaseDate = this.ReleaseDate;
            xjobdtl.IPM_IsDeclined = this.IPM_IsDeclined;
            xjobdtl.InsertedBy = this.InsertedBy;
            xjobdtl.InsertedDateTime = this.InsertedDateTime;
            xjobdtl.LastChangedBy = this.LastChangedBy;
            xjobdtl.LastChangedDateTime = this.LastChangedDateTime;
            return xjobdtl;
        }
        /// <summary>
        /// Gives only the type name, never field contents.
        /// </summary>
        public override String ToString()
        {
            return "XJOBDTLJsonModel";
        }

        /// <summary>
        /// Equality rests on JobLineID alone. Two lines with JobLineID 57 are equal even if their
        /// CrewName or Hours differ, and every default model with JobLineID 0 equals every other.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is XJOBDTLJsonModel && ((XJOBDTLJsonModel)obj).JobLineID.Equals(this.JobLineID));
        }

        /// <summary>
        /// Uses the same key as Equals, so hash-based collections keep one entry per JobLineID.
        /// </summary>
        public override int GetHashCode()
        {
            return this.JobLineID.GetHashCode();
        }

        /// <summary>
        /// Null input gives an empty list. A null element becomes a default model with JobLineID 0
        /// instead of being skipped, so the output always has one entry per input element.
        /// </summary>
        public static  List<XJOBDTLJsonModel> ToJsonModel(List<XJOBDTL> models)
        {
            List<XJOBDTLJsonModel> jsonModels = new List<XJOBDTLJsonModel>();
            if (models != null)
            {
                foreach(XJOBDTL xjobdtl in models)
                {
                    jsonModels.Add(new XJOBDTLJsonModel(xjobdtl));
                }
            }
            return jsonModels;
        }
    }
}
