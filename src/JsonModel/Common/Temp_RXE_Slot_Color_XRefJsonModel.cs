// WARNING - Changes in this file will be lost on rebuild!

using Newtonsoft.Json;
using System;
using System.Collections.Generic;
namespace Zenlavo.JsonModel.Common {

	/// <summary>
	/// Json.NET form of Zenlavo.Model.Common.Temp_RXE_Slot_Color_XRef, holding two integer
	/// references next to its own SeqNum and the audit fields.
	/// </summary>
	[JsonObject]
	public class Temp_RXE_Slot_Color_XRefJsonModel  {

		/// <summary>
		/// Used by Json.NET during deserialisation. SeqNum, RXE_SlotSeqNum and ColorSeqNum start at
		/// 0 and stay 0 when the JSON does not supply them.
		/// </summary>
		[JsonConstructor]
		private Temp_RXE_Slot_Color_XRefJsonModel() {
			this.SeqNum = 0;
			this.RXE_SlotSeqNum = 0;
			this.ColorSeqNum = 0;
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
		} // Temp_RXE_Slot_Color_XRefJsonModel


		/// <summary>
		/// Chaining to this() first means a null argument produces an all-default instance rather
		/// than leaving the string properties null.
		/// </summary>
		public Temp_RXE_Slot_Color_XRefJsonModel(Zenlavo.Model.Common.Temp_RXE_Slot_Color_XRef temp_rxe_slot_color_xref) : this() {
			if(temp_rxe_slot_color_xref != null) {
				this.SeqNum = temp_rxe_slot_color_xref.SeqNum;
				this.RXE_SlotSeqNum = temp_rxe_slot_color_xref.RXE_SlotSeqNum;
				this.ColorSeqNum = temp_rxe_slot_color_xref.ColorSeqNum;
				this.InsertedBy = temp_rxe_slot_color_xref.InsertedBy;
				this.InsertedDateTime = temp_rxe_slot_color_xref.InsertedDateTime;
				this.LastChangedBy = temp_rxe_slot_color_xref.LastChangedBy;
				this.LastChangedDateTime = temp_rxe_slot_color_xref.LastChangedDateTime;
			}
		} // Temp_RXE_Slot_Color_XRefJsonModel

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
		/// Finds the existing record through Get(SeqNum) and falls back to a new one when that
		/// returns null. RXE_SlotSeqNum and ColorSeqNum are then written as given, and no check is
		/// made here that they are non-zero.
		/// </summary>
		public Zenlavo.Model.Common.Temp_RXE_Slot_Color_XRef GenerateModel() {
			Zenlavo.Model.Common.Temp_RXE_Slot_Color_XRef model = Zenlavo.Model.Common.Temp_RXE_Slot_Color_XRef.Get(this.SeqNum);
			if(model == null) {
				model = new Zenlavo.Model.Common.Temp_RXE_Slot_Color_XRef();
			}

			model.SeqNum = this.SeqNum;
			model.RXE_SlotSeqNum = this.RXE_SlotSeqNum;
			model.ColorSeqNum = this.ColorSeqNum;
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;
			return model;
		} // GenerateModel

		public override String ToString() {
			return "Temp_RXE_Slot_Color_XRefJsonModel";
		} // ToString

		/// <summary>
		/// Only SeqNum takes part. Two instances pointing at different RXE_SlotSeqNum or
		/// ColorSeqNum values still compare equal when their SeqNum matches.
		/// </summary>
		public override bool Equals(object obj) {
			return (obj != null && obj is Temp_RXE_Slot_Color_XRefJsonModel) && ( ((Temp_RXE_Slot_Color_XRefJsonModel)obj).SeqNum == this.SeqNum );
		} // Equals

		/// <summary>
		/// Hashes the same SeqNum that Equals compares, so equal objects always share a hash code.
		/// </summary>
		public override int GetHashCode() {
			return this.SeqNum.GetHashCode();
		} // GetHashCode

		/// <summary>
		/// Converts each model in order. A null list gives an empty list, and a null element gives
		/// a default entry with SeqNum 0.
		/// </summary>
		public static List<Temp_RXE_Slot_Color_XRefJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Temp_RXE_Slot_Color_XRef> models) {
			List<Temp_RXE_Slot_Color_XRefJsonModel> jsonModels = new List<Temp_RXE_Slot_Color_XRefJsonModel>();
			if(models != null) {
				foreach(Zenlavo.Model.Common.Temp_RXE_Slot_Color_XRef model in models) {
					jsonModels.Add(new Temp_RXE_Slot_Color_XRefJsonModel(model));
				}
			}
			return jsonModels;
		} // ToJsonModel

	} // Temp_RXE_Slot_Color_XRefJsonModel

} // Zenlavo.JsonModel.Common
