/*
 * Maps XJOBTIME records, keyed by SeqNum, to a Json.NET-serializable form and back, in the same
 * shape as the other job models. A private constructor seeds defaults for deserialization, a
 * copying constructor and ToJsonModel handle output, and GenerateModel handles input. Date and
 * EndDate go through ZenlavoDateConverter, Time and EndTime go through ZenlavoTimeConverter, and
 * Timestamp and the audit stamps use Json.NET's own DateTime? handling.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class XJOBTIMEJsonModel
    {
		#region Constructors

		/// <summary>
		/// Json.NET calls this constructor and then sets only the properties found in the JSON. So
		/// an input such as {"SeqNum":3} yields an empty CrewName, JobStatus 0, Parent 0 and null
		/// date and time values.
		/// </summary>
		[JsonConstructor]
		private XJOBTIMEJsonModel()
		{
			this.SeqNum = 0;
			this.JobID = 0;
			this.CrewName = "";
			this.JobStatus = 0;
			this.Message = "";
			this.Date = null;
			this.Time = null;
			this.Timestamp = null;
			this.Posted = "";
			this.EndDate = null;
			this.EndTime = null;
			this.Parent = 0;
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
		}

		/// <summary>
		/// A null record leaves the defaults untouched instead of throwing.
		/// </summary>
		public XJOBTIMEJsonModel(XJOBTIME xjobtime)
			: this()
		{
			if (xjobtime != null)
			{
				this.SeqNum = xjobtime.SeqNum;
				this.JobID = xjobtime.JobID;
				this.CrewName = xjobtime.CrewName;
				this.JobStatus = xjobtime.JobStatus;
				this.Message = xjobtime.Message;
				this.Date = xjobtime.Date;
				this.Time = xjobtime.Time;
				this.Timestamp = xjobtime.Timestamp;
				this.Posted = xjobtime.Posted;
				this.EndDate = xjobtime.EndDate;
				this.EndTime = xjobtime.EndTime;
				this.Parent = xjobtime.Parent;
				this.InsertedBy = xjobtime.InsertedBy;
				this.InsertedDateTime = xjobtime.InsertedDateTime;
				this.LastChangedBy = xjobtime.LastChangedBy;
				this.LastChangedDateTime = xjobtime.LastChangedDateTime;
			}
		}

		#endregion
        #region Static Methods

        /// <summary>
        /// Returns an empty list for null input. A null entry still produces a default model, so
        /// positions and count line up with the input.
        /// </summary>
        public static List<XJOBTIMEJsonModel> ToJsonModel(List<XJOBTIME> models)
		{
			List<XJOBTIMEJsonModel> result = new List<XJOBTIMEJsonModel>();
			if (models != null)
			{
				foreach (XJOBTIME model in models)
				{
					result.Add( new XJOBTIMEJsonModel( model ) );
				}
			}
			return result;
		}

		#endregion

        #region Properties

        [JsonProperty]
		public int SeqNum { get; set; }
		[JsonProperty]
		public int JobID { get; set; }
		[JsonProperty]
		public string CrewName { get; set; }
		[JsonProperty]
		public int JobStatus { get; set; }
		[JsonProperty]
		public string Message { get; set; }
		[JsonProperty]
		[JsonConverter( typeof( ZenlavoDateConverter ) )]
		public Date Date { get; set; }
		[JsonProperty]
		[JsonConverter( typeof( ZenlavoTimeConverter ) )]
		public Time Time { get; set; }
		/// <summary>
		/// Timestamp has no converter attribute, so it is written in Json.NET's standard DateTime
		/// format, unlike the Date and Time fields.
		/// </summary>
		[JsonProperty]
		public System.DateTime? Timestamp { get; set; }
		[JsonProperty]
		public string Posted { get; set; }
		[JsonProperty]
		[JsonConverter( typeof( ZenlavoDateConverter ) )]
		public Date EndDate { get; set; }
		[JsonProperty]
		[JsonConverter( typeof( ZenlavoTimeConverter ) )]
		public Time EndTime { get; set; }
		[JsonProperty]
		public int Parent { get; set; }
		[JsonProperty]
		public string InsertedBy { get; set; }
		[JsonProperty]
		public System.DateTime? InsertedDateTime { get; set; }
		[JsonProperty]
		public string LastChangedBy { get; set; }
		[JsonProperty]
		public System.DateTime? LastChangedDateTime { get; set; }

		#endregion

		#region Methods

		/// <summary>
		/// Reuses the record returned by XJOBTIME.Get for this SeqNum, or creates a new one, and
		/// then assigns every field. Values the JSON omitted therefore overwrite stored data with
		/// their defaults.
		/// </summary>
		public XJOBTIME GenerateModel()
		{
			XJOBTIME model = XJOBTIME.Get( SeqNum );
			if (model == null) model = new XJOBTIME();

			model.SeqNum = this.SeqNum;
			model.JobID = this.JobID;
			model.CrewName = this.CrewName;
			model.JobStatus = this.JobStatus;
			model.Message = this.Message;
			model.Date = this.Date;
			model.Time = this.Time;
			model.Timestamp = this.Timestamp;
			model.Posted = this.Posted;
			model.EndDate = this.EndDate;
			model.EndTime = this.EndTime;
			model.Parent = this.Parent;
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;

			return model;
		}

		public override string ToString()
		{
			return "XJOBTIMEJsonModel";
		}

		/// <summary>
		/// Equality and hashing rest on SeqNum alone, so two entries for the same JobID with
		/// different SeqNum values are distinct.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is XJOBTIMEJsonModel && ((XJOBTIMEJsonModel)obj).SeqNum == this.SeqNum;
		}

		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}

		#endregion
    }
}
