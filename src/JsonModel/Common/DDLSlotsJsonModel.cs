/*
 * Moves a DDLSlots record to and from JSON with Json.NET. The record has a SlotName, four integer
 * fields and audit fields. The public constructor and ToJsonModel copy models outward.
 * Deserialization goes through the private constructor, and GenerateModel then applies the values
 * to the record that Get(SeqNum) finds, or to a new one.
 */
using Newtonsoft.Json;
using System; using System.Collections.Generic;
using Zenlavo.Model.Types;
using Newtonsoft.Json.Converters;
using Zenlavo.JsonModel.Converters;



namespace Zenlavo.JsonModel.Common 
{
	[JsonObject]
	public class DDLSlotsJsonModel
	{
		/// <summary>
		/// Properties missing from the JSON keep these values: SlotName becomes "", and the four
		/// integers and SeqNum become 0.
		/// </summary>
		[JsonConstructor]private DDLSlotsJsonModel()
		{
			SeqNum = 0;
			RXE_DisplaySeqNum = 0;
			SlotName = "";
			CCA = 0;
			DisplayID = 0;
			SlotID = 0;
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}
		 
		public DDLSlotsJsonModel(Zenlavo.Model.Common.DDLSlots ddlslots) : this()
		{
			if (ddlslots != null) {
				SeqNum = ddlslots.SeqNum;
				RXE_DisplaySeqNum = ddlslots.RXE_DisplaySeqNum;
				SlotName = ddlslots.SlotName;
				CCA = ddlslots.CCA;
				DisplayID = ddlslots.DisplayID;
				SlotID = ddlslots.SlotID;
				InsertedBy = ddlslots.InsertedBy;
				InsertedDateTime = ddlslots.InsertedDateTime;
				LastChangedBy = ddlslots.LastChangedBy;
				LastChangedDateTime = ddlslots.LastChangedDateTime;
			}
		}
		
		[JsonProperty]
		public int SeqNum
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public int RXE_DisplaySeqNum
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string SlotName
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public int CCA
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public int DisplayID
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public int SlotID
		{
			get;
			set;
		}
		
		[JsonProperty]
		public string InsertedBy
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public DateTime? InsertedDateTime
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public string LastChangedBy
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public DateTime? LastChangedDateTime
		{
			get;
			set;
		}
		 
		/// <summary>
		/// Overwrites all ten fields, so a partial JSON object resets the fields it omits. For
		/// example, a missing SlotName is written as "".
		/// </summary>
		public Zenlavo.Model.Common.DDLSlots GenerateModel()
		{
			var ddlslots = Zenlavo.Model.Common.DDLSlots.Get(SeqNum);
			if(ddlslots == null)
			{
				ddlslots = new Zenlavo.Model.Common.DDLSlots();
			}
				ddlslots.SeqNum = SeqNum;
				ddlslots.RXE_DisplaySeqNum = RXE_DisplaySeqNum;
				ddlslots.SlotName = SlotName;
				ddlslots.CCA = CCA;
				ddlslots.DisplayID = DisplayID;
				ddlslots.SlotID = SlotID;
				ddlslots.InsertedBy = InsertedBy;
				ddlslots.InsertedDateTime = InsertedDateTime;
				ddlslots.LastChangedBy = LastChangedBy;
				ddlslots.LastChangedDateTime = LastChangedDateTime;
			return ddlslots;
		}
		
		public override string ToString()
		{
			return "DDLSlotsJsonModel";
		}
		
		/// <summary>
		/// Equality and the hash code depend on SeqNum alone.
		/// </summary>
		public override bool Equals(object obj) {
			return (obj != null 
				&& obj is DDLSlotsJsonModel
				&& ((DDLSlotsJsonModel)obj).SeqNum == SeqNum);
		}
		
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
		 
		/// <summary>
		/// A null entry yields an all-default object, because the copy constructor skips copying
		/// when its argument is null.
		/// </summary>
		public static List<DDLSlotsJsonModel> ToJsonModel(List<Zenlavo.Model.Common.DDLSlots> models)
		{
			List<DDLSlotsJsonModel> retVal = new List<DDLSlotsJsonModel>();
			if(models != null)
			{
				foreach(var m in models)
				{
					retVal.Add(new DDLSlotsJsonModel(m));
				}
			}
			return retVal;
		}
	}
} // Zenlavo.JsonModel.Common
