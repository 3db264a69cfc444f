// WARNING - Changes in this file will be lost on rebuild!

using Newtonsoft.Json;
using System;
using System.Collections.Generic;
namespace Zenlavo.JsonModel.Common {

	/// <summary>
	/// Json.NET shape for Zenlavo.Model.Common.Temp_RXE_Slots. It carries SeqNum as its key plus
	/// the integer columns RXE_DisplaySeqNum, CCA, DisplayID and SlotID.
	/// </summary>
	[JsonObject]
	public class Temp_RXE_SlotsJsonModel  {

		/// <summary>
		/// Json.NET calls this constructor on deserialisation. Every int starts at 0, SlotName and
		/// the audit names at "", and the timestamps at null, and these remain for any key the JSON
		/// lacks.
		/// </summary>
		[JsonConstructor]
		private Temp_RXE_SlotsJsonModel() {
			this.SeqNum = 0;
			this.RXE_DisplaySeqNum = 0;
			this.SlotName = "";
			this.CCA = 0;
			this.DisplayID = 0;
			this.SlotID = 0;
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
		} // Temp_RXE_SlotsJsonModel


		/// <summary>
		/// When temp_rxe_slots is null, nothing is copied and the defaults from this() stand.
		/// </summary>
		public Temp_RXE_SlotsJsonModel(Zenlavo.Model.Common.Temp_RXE_Slots temp_rxe_slots) : this() {
			if(temp_rxe_slots != null) {
				this.SeqNum = temp_rxe_slots.SeqNum;
				this.RXE_DisplaySeqNum = temp_rxe_slots.RXE_DisplaySeqNum;
				this.SlotName = temp_rxe_slots.SlotName;
				this.CCA = temp_rxe_slots.CCA;
				this.DisplayID = temp_rxe_slots.DisplayID;
				this.SlotID = temp_rxe_slots.SlotID;
				this.InsertedBy = temp_rxe_slots.InsertedBy;
				this.InsertedDateTime = temp_rxe_slots.InsertedDateTime;
				this.LastChangedBy = temp_rxe_slots.LastChangedBy;
				this.LastChangedDateTime = temp_rxe_slots.LastChangedDateTime;
			}
		} // Temp_RXE_SlotsJsonModel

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


		/// <summary>
		/// Reuses the record returned by Get(SeqNum) or, if Get returns null, a new Temp_RXE_Slots.
		/// All ten fields are then set from this object. A partial JSON payload therefore resets
		/// the fields it leaves out to 0, "" or null on the stored record.
		/// </summary>
		public Zenlavo.Model.Common.Temp_RXE_Slots GenerateModel() {
			Zenlavo.Model.Common.Temp_RXE_Slots model = Zenlavo.Model.Common.Temp_RXE_Slots.Get(this.SeqNum);
			if(model == null) {
				model = new Zenlavo.Model.Common.Temp_RXE_Slots();
			}

			model.SeqNum = this.SeqNum;
			model.RXE_DisplaySeqNum = this.RXE_DisplaySeqNum;
			model.SlotName = this.SlotName;
			model.CCA = this.CCA;
			model.DisplayID = this.DisplayID;
			model.SlotID = this.SlotID;
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;
			return model;
		} // GenerateModel

		public override String ToString() {
			return "Temp_RXE_SlotsJsonModel";
		} // ToString

		/// <summary>
		/// Two slots are equal exactly when their SeqNum values match. SlotID and DisplayID are
		/// ignored, so Distinct keeps only the first object for each SeqNum.
		/// </summary>
		public override bool Equals(object obj) {
			return (obj != null && obj is Temp_RXE_SlotsJsonModel) && ( ((Temp_RXE_SlotsJsonModel)obj).SeqNum == this.SeqNum );
		} // Equals

		/// <summary>
		/// Must stay keyed on the same field as Equals; hashing SlotID instead would break lookups
		/// in dictionaries and sets.
		/// </summary>
		public override int GetHashCode() {
			return this.SeqNum.GetHashCode();
		} // GetHashCode

		/// <summary>
		/// Always returns a list, which is empty when models is null, with one converted entry per
		/// input element.
		/// </summary>
		public static List<Temp_RXE_SlotsJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Temp_RXE_Slots> models) {
			List<Temp_RXE_SlotsJsonModel> jsonModels = new List<Temp_RXE_SlotsJsonModel>();
			if(models != null) {
				foreach(Zenlavo.Model.Common.Temp_RXE_Slots model in models) {
					jsonModels.Add(new Temp_RXE_SlotsJsonModel(model));
				}
			}
			return jsonModels;
		} // ToJsonModel

	} // Temp_RXE_SlotsJsonModel

} // Zenlavo.JsonModel.Common
