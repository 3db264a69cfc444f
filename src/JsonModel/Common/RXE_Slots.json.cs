/*
 * Represents an RXE_Slots record for Json.NET and converts between it and the model of the same
 * name. Models enter through the copy constructor or ToJsonModel, which wraps a whole list.
 * GenerateModel writes the values back onto the model found for SeqNum, or a new one, and returns
 * it. Only SeqNum decides equality.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class RXE_SlotsJsonModel
    {
		#region Constructor ********************************************************
        /// <summary>
        /// Json.NET reaches this private constructor through the attribute. Every int starts at 0,
        /// SlotName and the user names start as empty strings, and the timestamps start null; these
        /// survive for keys the JSON leaves out.
        /// </summary>
        [JsonConstructor]
        RXE_SlotsJsonModel()
        {
			SeqNum = 0;
			RXE_DisplaySeqNum = 0;
			SlotName = "";
			CCA = 0;
			DisplayID = 0;
			SlotID = 0;
			InsertedBy = "";
			InsertedDateTime = default(DateTime?);
			LastChangedBy = "";
			LastChangedDateTime = default(DateTime?);
		}
		
		/// <summary>
		/// Runs the defaults first, so a null model gives a default instance.
		/// </summary>
		public RXE_SlotsJsonModel(Zenlavo.Model.Common.RXE_Slots rxe_slots):this()
		{
			if ( rxe_slots != null )
			{
                SeqNum = rxe_slots.SeqNum;
                RXE_DisplaySeqNum = rxe_slots.RXE_DisplaySeqNum;
                SlotName = rxe_slots.SlotName;
                CCA = rxe_slots.CCA;
                DisplayID = rxe_slots.DisplayID;
                SlotID = rxe_slots.SlotID;
                InsertedBy = rxe_slots.InsertedBy;
                InsertedDateTime = rxe_slots.InsertedDateTime;
                LastChangedBy = rxe_slots.LastChangedBy;
                LastChangedDateTime = rxe_slots.LastChangedDateTime;
			}
		}
		#endregion
		
		#region Properties *********************************************************
		
		[JsonProperty]
		public int SeqNum { get; set; }
		
		[JsonProperty]
		public int RXE_DisplaySeqNum { get; set; }
		
		[JsonProperty]
		public string SlotName { get; set; }
		
		[JsonProperty]
		public int CCA { get; set; }
		
		[JsonProperty]
		public int DisplayID { get; set; }
		
		[JsonProperty]
		public int SlotID { get; set; }
		
		[JsonProperty]
		public string InsertedBy { get; set; }
		
		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }
		
		[JsonProperty]
		public string LastChangedBy { get; set; }
		
		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }
		#endregion
		
		#region Functions **********************************************************
		
		/// <summary>
		/// Chooses the target by Get(SeqNum), falling back to a new model when that returns null.
		/// It then sets all ten fields, so a slot whose JSON lacked SlotName ends up with an empty
		/// name.
		/// </summary>
		public Zenlavo.Model.Common.RXE_Slots GenerateModel()
		{
			Zenlavo.Model.Common.RXE_Slots rxe_slots = Zenlavo.Model.Common.RXE_Slots.Get ( SeqNum );
			rxe_slots = rxe_slots != null ? rxe_slots : new Zenlavo.Model.Common.RXE_Slots();
			rxe_slots.SeqNum = SeqNum;
			rxe_slots.RXE_DisplaySeqNum = RXE_DisplaySeqNum;
			rxe_slots.SlotName = SlotName;
			rxe_slots.CCA = CCA;
			rxe_slots.DisplayID = DisplayID;
			rxe_slots.SlotID = SlotID;
			rxe_slots.InsertedBy = InsertedBy;
			rxe_slots.InsertedDateTime = InsertedDateTime;
			rxe_slots.LastChangedBy = LastChangedBy;
			rxe_slots.LastChangedDateTime = LastChangedDateTime;
			return rxe_slots;
		}
		
		public override string ToString()
		{
			return "RXE_SlotsJsonModel";
		}

		/// <summary>
		/// Equal whenever SeqNum matches, even if DisplayID or SlotID differ.
		/// </summary>
		public override bool Equals(Object obj)
		{
			return obj != null && obj is RXE_SlotsJsonModel && ((RXE_SlotsJsonModel)obj).SeqNum == SeqNum;
		}

		/// <summary>
		/// Hash uses SeqNum only, in line with Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
		/// <summary>
		/// Returns an empty list for null input; each element, null included, produces exactly one
		/// entry.
		/// </summary>
		public static List<RXE_SlotsJsonModel> ToJsonModel(List<Zenlavo.Model.Common.RXE_Slots> models)
		{
			List<RXE_SlotsJsonModel> jsonModels = new List<RXE_SlotsJsonModel>();
			if (models != null)
				foreach (Zenlavo.Model.Common.RXE_Slots model in models){
	jsonModels.Add(new RXE_SlotsJsonModel(model));}

			return jsonModels;
		}
		#endregion
	}
}
