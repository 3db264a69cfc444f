/*
 * Moves XJOBHISTORY entries between the record type and JSON. Each entry holds a JobID, edit
 * details, old and new values, and audit stamps. It follows the same pattern as the job header
 * model. A private constructor seeds defaults for Json.NET, while a public constructor and
 * ToJsonModel copy records out. GenerateModel copies values back onto a record found by
 * JobHistoryID, or onto a new one.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class XJOBHISTORYJsonModel
    {
		#region Constructors

		/// <summary>
		/// Json.NET uses this constructor, so any field missing from the JSON keeps the default set
		/// here. For example, an entry sent without OldVal deserializes with OldVal "".
		/// </summary>
		[JsonConstructor]
		private XJOBHISTORYJsonModel()
		{
			this.JobHistoryID = 0;
			this.JobID = 0;
			this.EditBy = "";
			this.EditReason = "";
			this.EditDate = null;
			this.EditTime = null;
			this.EditField = "";
			this.OldVal = "";
			this.NewVal = "";
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
		}

		/// <summary>
		/// A null record leaves every default in place rather than throwing.
		/// </summary>
		public XJOBHISTORYJsonModel(XJOBHISTORY xjobhistory)
			: this()
		{
			if (xjobhistory != null)
			{
				this.JobHistoryID = xjobhistory.JobHistoryID;
				this.JobID = xjobhistory.JobID;
				this.EditBy = xjobhistory.EditBy;
				this.EditReason = xjobhistory.EditReason;
				this.EditDate = xjobhistory.EditDate;
				this.EditTime = xjobhistory.EditTime;
				this.EditField = xjobhistory.EditField;
				this.OldVal = xjobhistory.OldVal;
				this.NewVal = xjobhistory.NewVal;
				this.InsertedBy = xjobhistory.InsertedBy;
				this.InsertedDateTime = xjobhistory.InsertedDateTime;
				this.LastChangedBy = xjobhistory.LastChangedBy;
				this.LastChangedDateTime = xjobhistory.LastChangedDateTime;
			}
		}

		#endregion
        #region Static Methods

        /// <summary>
        /// A null list gives an empty list. Each null entry becomes a default model, so the output
        /// count matches the input.
        /// </summary>
        public static List<XJOBHISTORYJsonModel> ToJsonModel(List<XJOBHISTORY> models)
		{
			List<XJOBHISTORYJsonModel> result = new List<XJOBHISTORYJsonModel>();
			if (models != null)
			{
				foreach (XJOBHISTORY model in models)
				{
					result.Add( new XJOBHISTORYJsonModel( model ) );
				}
			}
			return result;
		}

		#endregion

        #region Properties

        [JsonProperty]
		public int JobHistoryID { get; set; }
		[JsonProperty]
		public int JobID { get; set; }
		[JsonProperty]
		public string EditBy { get; set; }
		[JsonProperty]
		public string EditReason { get; set; }
		[JsonProperty]
		[JsonConverter( typeof( ZenlavoDateConverter ) )]
		public Date EditDate { get; set; }
		[JsonProperty]
		[JsonConverter( typeof( ZenlavoTimeConverter ) )]
		public Time EditTime { get; set; }
		[JsonProperty]
		public string EditField { get; set; }
		[JsonProperty]
		public string OldVal { get; set; }
		[JsonProperty]
		public string NewVal { get; set; }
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
		/// Looks up the existing record by JobHistoryID, not by JobID, then overwrites every field
		/// on the found or new record. Fields the JSON left out are written back as their defaults.
		/// </summary>
		public XJOBHISTORY GenerateModel()
		{
			XJOBHISTORY model = XJOBHISTORY.Get( JobHistoryID );
			if (model == null) model = new XJOBHISTORY();

			model.JobHistoryID = this.JobHistoryID;
			model.JobID = this.JobID;
			model.EditBy = this.EditBy;
			model.EditReason = this.EditReason;
			model.EditDate = this.EditDate;
			model.EditTime = this.EditTime;
			model.EditField = this.EditField;
			model.OldVal = this.OldVal;
			model.NewVal = this.NewVal;
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;

			return model;
		}

		public override string ToString()
		{
			return "XJOBHISTORYJsonModel";
		}

		/// <summary>
		/// Equality uses JobHistoryID only. Two entries with the same JobID but different
		/// JobHistoryID values are not equal, while two entries that share a JobHistoryID are equal
		/// even if their other fields differ.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is XJOBHISTORYJsonModel && ((XJOBHISTORYJsonModel)obj).JobHistoryID == this.JobHistoryID;
		}

		/// <summary>
		/// Matches Equals by hashing JobHistoryID alone.
		/// </summary>
		public override int GetHashCode()
		{
			return this.JobHistoryID.GetHashCode();
		}

		#endregion
    }
}
