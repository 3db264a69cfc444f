// WARNING - Changes in this file will be lost on rebuild!

using Newtonsoft.Json;
using System;
using System.Collections.Generic;
namespace Zenlavo.JsonModel.Common {

	/// <summary>
	/// Json.NET serialises only the properties marked [JsonProperty]. Conversion to the model type
	/// goes through the public constructor, and GenerateModel converts back.
	/// </summary>
	[JsonObject]
	public class TOptionNameJsonModel  {

		/// <summary>
		/// Json.NET invokes this private constructor when deserialising. Option, UnusedString and
		/// the audit strings therefore start as "" and the timestamps as null, and any key absent
		/// from the JSON leaves them that way.
		/// </summary>
		[JsonConstructor]
		private TOptionNameJsonModel() {
			this.TOptionNameId = 0;
			this.Option = "";
			this.UnusedString = "";
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
		} // TOptionNameJsonModel


		/// <summary>
		/// A null toptionname skips the copy, so the result keeps the defaults from this(), with
		/// TOptionNameId 0.
		/// </summary>
		public TOptionNameJsonModel(Zenlavo.Model.Common.TOptionName toptionname) : this() {
			if(toptionname != null) {
				this.TOptionNameId = toptionname.TOptionNameId;
				this.Option = toptionname.Option;
				this.UnusedString = toptionname.UnusedString;
				this.InsertedBy = toptionname.InsertedBy;
				this.InsertedDateTime = toptionname.InsertedDateTime;
				this.LastChangedBy = toptionname.LastChangedBy;
				this.LastChangedDateTime = toptionname.LastChangedDateTime;
			}
		} // TOptionNameJsonModel

		[JsonProperty]
		public int TOptionNameId { get; set; }

		[JsonProperty]
		public string Option { get; set; }

		[JsonProperty]
		public string UnusedString { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }


		/// <summary>
		/// Returns the record from Get(TOptionNameId) when there is one, else a fresh instance. All
		/// seven properties are then copied onto it unconditionally, so a value left out of the
		/// JSON writes its default over the stored one.
		/// </summary>
		public Zenlavo.Model.Common.TOptionName GenerateModel() {
			Zenlavo.Model.Common.TOptionName model = Zenlavo.Model.Common.TOptionName.Get(this.TOptionNameId);
			if(model == null) {
				model = new Zenlavo.Model.Common.TOptionName();
			}

			model.TOptionNameId = this.TOptionNameId;
			model.Option = this.Option;
			model.UnusedString = this.UnusedString;
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;
			return model;
		} // GenerateModel

		public override String ToString() {
			return "TOptionNameJsonModel";
		} // ToString

		/// <summary>
		/// Identity is TOptionNameId alone, so several unsaved instances that all carry id 0 are
		/// equal to each other.
		/// </summary>
		public override bool Equals(object obj) {
			return (obj != null && obj is TOptionNameJsonModel) && ( ((TOptionNameJsonModel)obj).TOptionNameId == this.TOptionNameId );
		} // Equals

		public override int GetHashCode() {
			return this.TOptionNameId.GetHashCode();
		} // GetHashCode

		/// <summary>
		/// A null list gives an empty list, never null. The order of the input is kept, and a null
		/// element becomes a default object with id 0.
		/// </summary>
		public static List<TOptionNameJsonModel> ToJsonModel(List<Zenlavo.Model.Common.TOptionName> models) {
			List<TOptionNameJsonModel> jsonModels = new List<TOptionNameJsonModel>();
			if(models != null) {
				foreach(Zenlavo.Model.Common.TOptionName model in models) {
					jsonModels.Add(new TOptionNameJsonModel(model));
				}
			}
			return jsonModels;
		} // ToJsonModel

	} // TOptionNameJsonModel

} // Zenlavo.JsonModel.Common
