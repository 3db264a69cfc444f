// WARNING - Changes in this file will be lost on rebuild!

using Newtonsoft.Json;
using System;
using System.Collections.Generic;
namespace Zenlavo.JsonModel.Common {

	/// <summary>
	/// Json.NET serialises this class, with each property opted in by [JsonProperty]. Instances
	/// come either from a Zenlavo.Model.Common.TItemName through the public constructor or from
	/// JSON through the private constructor.
	/// </summary>
	[JsonObject]
	public class TItemNameJsonModel  {

		/// <summary>
		/// Json.NET calls this constructor before it fills any property. Whatever the JSON leaves
		/// out keeps these defaults: TItemNameId 0, empty strings rather than null, and null
		/// timestamps.
		/// </summary>
		[JsonConstructor]
		private TItemNameJsonModel() {
			this.TItemNameId = 0;
			this.Item = "";
			this.UnusedString = "";
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
		} // TItemNameJsonModel


		/// <summary>
		/// The constructor chains to this() first, so a null argument still gives a complete object
		/// that holds only the defaults.
		/// </summary>
		public TItemNameJsonModel(Zenlavo.Model.Common.TItemName titemname) : this() {
			if(titemname != null) {
				this.TItemNameId = titemname.TItemNameId;
				this.Item = titemname.Item;
				this.UnusedString = titemname.UnusedString;
				this.InsertedBy = titemname.InsertedBy;
				this.InsertedDateTime = titemname.InsertedDateTime;
				this.LastChangedBy = titemname.LastChangedBy;
				this.LastChangedDateTime = titemname.LastChangedDateTime;
			}
		} // TItemNameJsonModel

		[JsonProperty]
		public int TItemNameId { get; set; }

		[JsonProperty]
		public string Item { get; set; }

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
		/// Loads the stored record with Get(TItemNameId), or starts a new one when Get returns
		/// null. Every field, the audit fields included, is then overwritten from this object, so
		/// an Item of "" in the JSON replaces the stored text.
		/// </summary>
		public Zenlavo.Model.Common.TItemName GenerateModel() {
			Zenlavo.Model.Common.TItemName model = Zenlavo.Model.Common.TItemName.Get(this.TItemNameId);
			if(model == null) {
				model = new Zenlavo.Model.Common.TItemName();
			}

			model.TItemNameId = this.TItemNameId;
			model.Item = this.Item;
			model.UnusedString = this.UnusedString;
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;
			return model;
		} // GenerateModel

		public override String ToString() {
			return "TItemNameJsonModel";
		} // ToString

		/// <summary>
		/// Only TItemNameId is compared, so two instances with different Item text but the same id
		/// are equal. GetHashCode hashes the same id, so hashed collections agree with this.
		/// </summary>
		public override bool Equals(object obj) {
			return (obj != null && obj is TItemNameJsonModel) && ( ((TItemNameJsonModel)obj).TItemNameId == this.TItemNameId );
		} // Equals

		public override int GetHashCode() {
			return this.TItemNameId.GetHashCode();
		} // GetHashCode

		public static List<TItemNameJsonModel> ToJsonModel(List<Zenlavo.Model.Common.TItemName> models) {
			List<TItemNameJsonModel> jsonModels = new List<TItemNameJsonModel>();
			if(models != null) {
				foreach(Zenlavo.Model.Common.TItemName model in models) {
					jsonModels.Add(new TItemNameJsonModel(model));
				}
			}
			return jsonModels;
		} // ToJsonModel

	} // TItemNameJsonModel

} // Zenlavo.JsonModel.Common
