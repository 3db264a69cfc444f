/*
 * Carries a DDLRXE_Slot_Color_XRef record to and from JSON with Json.NET. The record pairs an
 * RXE_SlotSeqNum with a ColorSeqNum under its own SeqNum. The public constructor and ToJsonModel
 * copy models outward. Deserialization goes through the private constructor, and GenerateModel
 * writes the values back onto the record that SeqNum names.
 */
using Newtonsoft.Json;
using System; using System.Collections.Generic;
using Zenlavo.Model.Types;
using Newtonsoft.Json.Converters;
using Zenlavo.JsonModel.Converters;



namespace Zenlavo.JsonModel.Common 
{
	[JsonObject]
	public class DDLRXE_Slot_Color_XRefJsonModel
	{
		/// <summary>
		/// Both reference numbers default to 0 when the JSON omits them.
		/// </summary>
		[JsonConstructor]private DDLRXE_Slot_Color_XRefJsonModel()
		{
			SeqNum = 0;
			RXE_SlotSeqNum = 0;
			ColorSeqNum = 0;
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}
		 
		public DDLRXE_Slot_Color_XRefJsonModel(Zenlavo.Model.Common.DDLRXE_Slot_Color_XRef ddlrxe_slot_color_xref) : this()
		{
			if (ddlrxe_slot_color_xref != null) {
				SeqNum = ddlrxe_slot_color_xref.SeqNum;
				RXE_SlotSeqNum = ddlrxe_slot_color_xref.RXE_SlotSeqNum;
				ColorSeqNum = ddlrxe_slot_color_xref.ColorSeqNum;
				InsertedBy = ddlrxe_slot_color_xref.InsertedBy;
				InsertedDateTime = ddlrxe_slot_color_xref.InsertedDateTime;
				LastChangedBy = ddlrxe_slot_color_xref.LastChangedBy;
				LastChangedDateTime = ddlrxe_slot_color_xref.LastChangedDateTime;
			}
		}
		
		[JsonProperty]
		public int SeqNum
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public int RXE_SlotSeqNum
		{
			get;
			set;
		}
		 
		[JsonProperty]
		public int ColorSeqNum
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
		/// Looks up the record by SeqNum and creates one when Get returns null. RXE_SlotSeqNum and
		/// ColorSeqNum are copied as plain numbers; nothing in this method checks them against any
		/// other record. Example: JSON missing ColorSeqNum sets ColorSeqNum to 0 on the target.
		/// </summary>
		public Zenlavo.Model.Common.DDLRXE_Slot_Color_XRef GenerateModel()
		{
			var ddlrxe_slot_color_xref = Zenlavo.Model.Common.DDLRXE_Slot_Color_XRef.Get(SeqNum);
			if(ddlrxe_slot_color_xref == null)
			{
				ddlrxe_slot_color_xref = new Zenlavo.Model.Common.DDLRXE_Slot_Color_XRef();
			}
				ddlrxe_slot_color_xref.SeqNum = SeqNum;
				ddlrxe_slot_color_xref.RXE_SlotSeqNum = RXE_SlotSeqNum;
				ddlrxe_slot_color_xref.ColorSeqNum = ColorSeqNum;
				ddlrxe_slot_color_xref.InsertedBy = InsertedBy;
				ddlrxe_slot_color_xref.InsertedDateTime = InsertedDateTime;
				ddlrxe_slot_color_xref.LastChangedBy = LastChangedBy;
				ddlrxe_slot_color_xref.LastChangedDateTime = LastChangedDateTime;
			return ddlrxe_slot_color_xref;
		}
		
		public override string ToString()
		{
			return "DDLRXE_Slot_Color_XRefJsonModel";
		}
		
		/// <summary>
		/// Only SeqNum counts for equality and hashing, so two links with the same slot and color
		/// but different SeqNum are not equal.
		/// </summary>
		public override bool Equals(object obj) {
			return (obj != null 
				&& obj is DDLRXE_Slot_Color_XRefJsonModel
				&& ((DDLRXE_Slot_Color_XRefJsonModel)obj).SeqNum == SeqNum);
		}
		
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
		 
		/// <summary>
		/// Keeps the order and count of the input list. A null list gives an empty list.
		/// </summary>
		public static List<DDLRXE_Slot_Color_XRefJsonModel> ToJsonModel(List<Zenlavo.Model.Common.DDLRXE_Slot_Color_XRef> models)
		{
			List<DDLRXE_Slot_Color_XRefJsonModel> retVal = new List<DDLRXE_Slot_Color_XRefJsonModel>();
			if(models != null)
			{
				foreach(var m in models)
				{
					retVal.Add(new DDLRXE_Slot_Color_XRefJsonModel(m));
				}
			}
			return retVal;
		}
	}
} // Zenlavo.JsonModel.Common
