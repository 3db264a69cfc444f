// WARNING - Changes in this file will be lost on rebuild!

using Newtonsoft.Json;
using System;
using System.Collections.Generic;
namespace Zenlavo.JsonModel.Common {

	/// <summary>
	/// Json.NET serialisation shape for Zenlavo.Model.Common.Temp_RXE_Displays. Each property is
	/// copied in from the model and copied back out by GenerateModel.
	/// </summary>
	[JsonObject]
	public class Temp_RXE_DisplaysJsonModel  {

		/// <summary>
		/// These are the values a property keeps when deserialised JSON omits it. Active is false,
		/// SeqNum, CCA, Store and DisplayID are 0, DivisionName and DivisionCode are "", and the
		/// timestamps are null.
		/// </summary>
		[JsonConstructor]
		private Temp_RXE_DisplaysJsonModel() {
			this.SeqNum = 0;
			this.DisplayName = "";
			this.CCA = 0;
			this.Store = 0;
			this.Active = false;
			this.DisplayID = 0;
			this.DivisionName = "";
			this.DivisionCode = "";
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
		} // Temp_RXE_DisplaysJsonModel


		/// <summary>
		/// Because of this(), a null source yields an object holding the defaults above instead of
		/// throwing.
		/// </summary>
		public Temp_RXE_DisplaysJsonModel(Zenlavo.Model.Common.Temp_RXE_Displays temp_rxe_displays) : this() {
			if(temp_rxe_displays != null) {
				this.SeqNum = temp_rxe_displays.SeqNum;
				this.DisplayName = temp_rxe_displays.DisplayName;
				this.CCA = temp_rxe_displays.CCA;
				this.Store = temp_rxe_displays.Store;
				this.Active = temp_rxe_displays.Active;
				this.DisplayID = temp_rxe_displays.DisplayID;
				this.DivisionName = temp_rxe_displays.DivisionName;
				this.DivisionCode = temp_rxe_displays.DivisionCode;
				this.InsertedBy = temp_rxe_displays.InsertedBy;
				this.InsertedDateTime = temp_rxe_displays.InsertedDateTime;
				this.LastChangedBy = temp_rxe_displays.LastChangedBy;
				this.LastChangedDateTime = temp_rxe_displays.LastChangedDateTime;
			}
		} // Temp_RXE_DisplaysJsonModel

		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public string DisplayName { get; set; }

		[JsonProperty]
		public int CCA { get; set; }

		[JsonProperty]
		public int Store { get; set; }

		[JsonProperty]
		public bool Active { get; set; }

		[JsonProperty]
		public int DisplayID { get; set; }

		[JsonProperty]
		public string DivisionName { get; set; }

		[JsonProperty]
		public string DivisionCode { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }


		/// <summary>
		/// The lookup is keyed by SeqNum, not by DisplayID. For example, if JSON carries SeqNum 12
		/// and Active false and Get(12) returns a record, that record is changed to inactive in
		/// place. When Get returns null, a new instance receives the same values. Every field is
		/// assigned, so an omitted DivisionCode becomes "".
		/// </summary>
		public Zenlavo.Model.Common.Temp_RXE_Displays GenerateModel() {
			Zenlavo.Model.Common.Temp_RXE_Displays model = Zenlavo.Model.Common.Temp_RXE_Displays.Get(this.SeqNum);
			if(model == null) {
				model = new Zenlavo.Model.Common.Temp_RXE_Displays();
			}

			model.SeqNum = this.SeqNum;
			model.DisplayName = this.DisplayName;
			model.CCA = this.CCA;
			model.Store = this.Store;
			model.Active = this.Active;
			model.DisplayID = this.DisplayID;
			model.DivisionName = this.DivisionName;
			model.DivisionCode = this.DivisionCode;
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;
			return model;
		} // GenerateModel

		public override String ToString() {
			return "Temp_RXE_DisplaysJsonModel";
		} // ToString

		/// <summary>
		/// Equality rests on SeqNum only. Two objects with the same SeqNum but different DisplayID,
		/// Store or Active values are equal, and GetHashCode uses the same key.
		/// </summary>
		public override bool Equals(object obj) {
			return (obj != null && obj is Temp_RXE_DisplaysJsonModel) && ( ((Temp_RXE_DisplaysJsonModel)obj).SeqNum == this.SeqNum );
		} // Equals

		public override int GetHashCode() {
			return this.SeqNum.GetHashCode();
		} // GetHashCode

		/// <summary>
		/// If models is null, the result is an empty list. Otherwise it holds one entry per
		/// element, in input order.
		/// </summary>
		public static List<Temp_RXE_DisplaysJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Temp_RXE_Displays> models) {
			List<Temp_RXE_DisplaysJsonModel> jsonModels = new List<Temp_RXE_DisplaysJsonModel>();
			if(models != null) {
				foreach(Zenlavo.Model.Common.Temp_RXE_Displays model in models) {
					jsonModels.Add(new Temp_RXE_DisplaysJsonModel(model));
				}
			}
			return jsonModels;
		} // ToJsonModel

	} // Temp_RXE_DisplaysJsonModel

} // Zenlavo.JsonModel.Common
