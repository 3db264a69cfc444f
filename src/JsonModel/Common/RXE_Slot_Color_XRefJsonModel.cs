/*
 * Moves RXE_Slot_Color_XRef records between the domain model and Newtonsoft.Json. Each record
 * links an RXE_SlotSeqNum to a ColorSeqNum under its own SeqNum. The public constructor copies a
 * record into this model, GenerateModel writes the values back onto the stored record with the
 * same SeqNum or onto a new one, and ToJsonModel converts lists. Equality depends on SeqNum only.
 */
using Newtonsoft.Json;
using System;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Common;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class RXE_Slot_Color_XRefJsonModel
	{
		/// <summary>
		/// Deserialization starts from these defaults, so a missing link field reads as 0 and
		/// missing timestamps as null.
		/// </summary>
		[JsonConstructor]
		private RXE_Slot_Color_XRefJsonModel()
		{
			this.SeqNum = 0;
			this.RXE_SlotSeqNum = 0;
			this.ColorSeqNum = 0;
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
		}
		
		/// <summary>
		/// A null source leaves the defaults from the chained constructor in place.
		/// </summary>
		public RXE_Slot_Color_XRefJsonModel(RXE_Slot_Color_XRef rxe_slot_color_xref)
			: this()
		{
			if (rxe_slot_color_xref != null)
			{
				this.SeqNum = rxe_slot_color_xref.SeqNum;
				this.RXE_SlotSeqNum = rxe_slot_color_xref.RXE_SlotSeqNum;
				this.ColorSeqNum = rxe_slot_color_xref.ColorSeqNum;
				this.InsertedBy = rxe_slot_color_xref.InsertedBy;
				this.InsertedDateTime = rxe_slot_color_xref.InsertedDateTime;
				this.LastChangedBy = rxe_slot_color_xref.LastChangedBy;
				this.LastChangedDateTime = rxe_slot_color_xref.LastChangedDateTime;
			}
		}
		
		[JsonProperty]
		public int SeqNum { get; set; }
		
		[JsonProperty]
		public int RXE_SlotSeqNum { get; set; }
		
		[JsonProperty]
		public int ColorSeqNum { get; set; }
		
		[JsonProperty]
		public string InsertedBy { get; set; }
		
		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }
		
		[JsonProperty]
		public string LastChangedBy { get; set; }
		
		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// Loads the record by SeqNum, or makes a new one when Get yields null. It then overwrites
		/// both link numbers and the audit fields with this model's values. The caller gets the
		/// object back, and nothing here saves it.
		/// </summary>
		public RXE_Slot_Color_XRef GenerateModel()
		{
			RXE_Slot_Color_XRef rxe_slot_color_xref = RXE_Slot_Color_XRef.Get(this.SeqNum) ?? new RXE_Slot_Color_XRef();
			
			rxe_slot_color_xref.SeqNum = this.SeqNum;
			rxe_slot_color_xref.RXE_SlotSeqNum = this.RXE_SlotSeqNum;
			rxe_slot_color_xref.ColorSeqNum = this.ColorSeqNum;
			rxe_slot_color_xref.InsertedBy = this.InsertedBy;
			rxe_slot_color_xref.InsertedDateTime = this.InsertedDateTime;
			rxe_slot_color_xref.LastChangedBy = this.LastChangedBy;
			rxe_slot_color_xref.LastChangedDateTime = this.LastChangedDateTime;

			return rxe_slot_color_xref;
		}
		
		//================================================================================	
		// overrides
		//================================================================================
		public override string ToString()
		{
			return "RXE_Slot_Color_XRefJsonModel";
		}

		/// <summary>
		/// Two models with the same SeqNum are equal even if they link different slots or colors.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null 
				&& obj is RXE_Slot_Color_XRefJsonModel 
				&& ((RXE_Slot_Color_XRefJsonModel)obj).SeqNum == this.SeqNum;
		}
		
		/// <summary>
		/// Uses SeqNum alone, matching Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}	
		
		//================================================================================	
		// statics
		//================================================================================
		public static List<RXE_Slot_Color_XRefJsonModel> ToJsonModel(List<RXE_Slot_Color_XRef> models)
		{
            // Null input returns an empty list rather than null, and each record becomes one model
            // in the same order.
            List<RXE_Slot_Color_XRefJsonModel> jsonModels = new List<RXE_Slot_Color_XRefJsonModel>();
            if (models != null)
            {
                foreach (var x in models)
                {
                    jsonModels.Add(new RXE_Slot_Color_XRefJsonModel(x));
                }
            }
			return jsonModels;
		}		
	}
}
