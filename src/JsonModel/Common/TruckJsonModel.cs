// WARNING - Changes in this file will be lost on rebuild!

using Newtonsoft.Json;
using System;
using System.Collections.Generic;
namespace Zenlavo.JsonModel.Common {

	/// <summary>
	/// Json.NET representation of Zenlavo.Model.Common.Truck. Its three Zenlavo.Model.Types.Date
	/// fields go through ZenlavoDateConverter, and the remaining fields are strings, ints, doubles
	/// and nullable DateTime values.
	/// </summary>
	[JsonObject]
	public class TruckJsonModel  {

		/// <summary>
		/// Defaults used when Json.NET deserialises. Numeric fields start at 0 or 0.0, strings at
		/// "", and RegExpDate, Purchase_Date, Sold_Date and both audit timestamps at null. A date
		/// missing from the JSON therefore stays null rather than taking some fixed date.
		/// </summary>
		[JsonConstructor]
		private TruckJsonModel() {
			this.SeqNum = 0;
			this.TruckNum = "";
			this.Store = 0;
			this.Year = 0;
			this.Make = "";
			this.Model = "";
			this.Description = "";
			this.VIN = "";
			this.PlateNumber = "";
			this.RegExpDate = null;
			this.Odometer_Current = 0;
			this.Purchase_Price = 0.0;
			this.Purchase_Date = null;
			this.Odometer_Purchase = 0;
			this.ServiceType_Last = "";
			this.ServiceType_Next = "";
			this.Odometer_NextService = 0;
			this.Sold_Price = 0.0;
			this.Sold_Date = null;
			this.Odometer_Sold = 0;
			this.GVWR = 0;
			this.GCWR = 0;
			this.GAWR = 0;
			this.GWUOM = "";
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
		} // TruckJsonModel


		/// <summary>
		/// Copies each property of truck one to one. A null truck leaves the object at its
		/// defaults, with SeqNum 0.
		/// </summary>
		public TruckJsonModel(Zenlavo.Model.Common.Truck truck) : this() {
			if(truck != null) {
				this.SeqNum = truck.SeqNum;
				this.TruckNum = truck.TruckNum;
				this.Store = truck.Store;
				this.Year = truck.Year;
				this.Make = truck.Make;
				this.Model = truck.Model;
				this.Description = truck.Description;
				this.VIN = truck.VIN;
				this.PlateNumber = truck.PlateNumber;
				this.RegExpDate = truck.RegExpDate;
				this.Odometer_Current = truck.Odometer_Current;
				this.Purchase_Price = truck.Purchase_Price;
				this.Purchase_Date = truck.Purchase_Date;
				this.Odometer_Purchase = truck.Odometer_Purchase;
				this.ServiceType_Last = truck.ServiceType_Last;
				this.ServiceType_Next = truck.ServiceType_Next;
				this.Odometer_NextService = truck.Odometer_NextService;
				this.Sold_Price = truck.Sold_Price;
				this.Sold_Date = truck.Sold_Date;
				this.Odometer_Sold = truck.Odometer_Sold;
				this.GVWR = truck.GVWR;
				this.GCWR = truck.GCWR;
				this.GAWR = truck.GAWR;
				this.GWUOM = truck.GWUOM;
				this.InsertedBy = truck.InsertedBy;
				this.InsertedDateTime = truck.InsertedDateTime;
				this.LastChangedBy = truck.LastChangedBy;
				this.LastChangedDateTime = truck.LastChangedDateTime;
			}
		} // TruckJsonModel

		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public string TruckNum { get; set; }

		[JsonProperty]
		public int Store { get; set; }

		[JsonProperty]
		public int Year { get; set; }

		[JsonProperty]
		public string Make { get; set; }

		/// <summary>
		/// Because this property is named Model, a bare Model.Common.Truck inside the class would
		/// bind to this string. That is why the class names model types with the full Zenlavo.Model
		/// prefix.
		/// </summary>
		[JsonProperty]
		public string Model { get; set; }

		[JsonProperty]
		public string Description { get; set; }

		[JsonProperty]
		public string VIN { get; set; }

		[JsonProperty]
		public string PlateNumber { get; set; }

		/// <summary>
		/// Date-typed fields are read and written through ZenlavoDateConverter, not Json.NET's own
		/// DateTime handling. The audit DateTime fields do not use it.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date RegExpDate { get; set; }

		[JsonProperty]
		public int Odometer_Current { get; set; }

		/// <summary>
		/// This is a plain double, so a missing price reads as 0.0 and cannot be told apart from a
		/// real price of zero. Sold_Price behaves the same way.
		/// </summary>
		[JsonProperty]
		public double Purchase_Price { get; set; }

		/// <summary>
		/// Read and written through ZenlavoDateConverter, like RegExpDate.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date Purchase_Date { get; set; }

		[JsonProperty]
		public int Odometer_Purchase { get; set; }

		[JsonProperty]
		public string ServiceType_Last { get; set; }

		[JsonProperty]
		public string ServiceType_Next { get; set; }

		[JsonProperty]
		public int Odometer_NextService { get; set; }

		[JsonProperty]
		public double Sold_Price { get; set; }

		/// <summary>
		/// Also goes through ZenlavoDateConverter. It defaults to null when the JSON has no value.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date Sold_Date { get; set; }

		[JsonProperty]
		public int Odometer_Sold { get; set; }

		[JsonProperty]
		public int GVWR { get; set; }

		[JsonProperty]
		public int GCWR { get; set; }

		[JsonProperty]
		public int GAWR { get; set; }

		[JsonProperty]
		public string GWUOM { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }


		/// <summary>
		/// Fetches the stored truck with Get(SeqNum), or creates one when Get returns null, then
		/// assigns every field from this object. For example, JSON that omits Sold_Price and
		/// Odometer_Sold sets both to 0 on the record, overwriting whatever was stored. The Date
		/// fields are assigned as they stand, so a null RegExpDate clears it on the model.
		/// </summary>
		public Zenlavo.Model.Common.Truck GenerateModel() {
			Zenlavo.Model.Common.Truck model = Zenlavo.Model.Common.Truck.Get(this.SeqNum);
			if(model == null) {
				model = new Zenlavo.Model.Common.Truck();
			}

			model.SeqNum = this.SeqNum;
			model.TruckNum = this.TruckNum;
			model.Store = this.Store;
			model.Year = this.Year;
			model.Make = this.Make;
			model.Model = this.Model;
			model.Description = this.Description;
			model.VIN = this.VIN;
			model.PlateNumber = this.PlateNumber;
			model.RegExpDate = this.RegExpDate;
			model.Odometer_Current = this.Odometer_Current;
			model.Purchase_Price = this.Purchase_Price;
			model.Purchase_Date = this.Purchase_Date;
			model.Odometer_Purchase = this.Odometer_Purchase;
			model.ServiceType_Last = this.ServiceType_Last;
			model.ServiceType_Next = this.ServiceType_Next;
			model.Odometer_NextService = this.Odometer_NextService;
			model.Sold_Price = this.Sold_Price;
			model.Sold_Date = this.Sold_Date;
			model.Odometer_Sold = this.Odometer_Sold;
			model.GVWR = this.GVWR;
			model.GCWR = this.GCWR;
			model.GAWR = this.GAWR;
			model.GWUOM = this.GWUOM;
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;
			return model;
		} // GenerateModel

		public override String ToString() {
			return "TruckJsonModel";
		} // ToString

		/// <summary>
		/// A truck's identity is its SeqNum. TruckNum, VIN and PlateNumber do not affect equality,
		/// so two objects with different VINs but the same SeqNum compare equal.
		/// </summary>
		public override bool Equals(object obj) {
			return (obj != null && obj is TruckJsonModel) && ( ((TruckJsonModel)obj).SeqNum == this.SeqNum );
		} // Equals

		/// <summary>
		/// Kept on SeqNum so that it agrees with Equals.
		/// </summary>
		public override int GetHashCode() {
			return this.SeqNum.GetHashCode();
		} // GetHashCode

		/// <summary>
		/// Turns a list of trucks into JSON models in the same order. A null list gives an empty
		/// list, and a null element gives a default TruckJsonModel.
		/// </summary>
		public static List<TruckJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Truck> models) {
			List<TruckJsonModel> jsonModels = new List<TruckJsonModel>();
			if(models != null) {
				foreach(Zenlavo.Model.Common.Truck model in models) {
					jsonModels.Add(new TruckJsonModel(model));
				}
			}
			return jsonModels;
		} // ToJsonModel

	} // TruckJsonModel

} // Zenlavo.JsonModel.Common
