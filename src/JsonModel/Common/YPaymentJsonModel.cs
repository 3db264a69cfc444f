using Zenlavo.Model.Common;
using Zenlavo.JsonModel.Converters;
using System;

namespace Zenlavo.JsonModel.Common
{
	/// <summary>
	/// Json model version of Zenlavo.Model.Common.YPayment
	/// </summary>
	[Newtonsoft.Json.JsonObject]
    public class YPaymentJsonModel
	{

		#region Constructors
		/// <summary>
		/// Json.NET uses this constructor, so properties absent from the JSON stay at these
		/// defaults. Date starts null, which keeps a missing date distinct from any real one.
		/// </summary>
		[Newtonsoft.Json.JsonConstructor] private YPaymentJsonModel() { HomeBuyerID = 0; PaymentID = 0; PaymentDescription = ""; Amount = 0D; Date = null; CheckNumber = ""; UnusedString = ""; InsertedBy = ""; InsertedDateTime = null; LastChangedBy = ""; LastChangedDateTime = null; }

		/// <summary>
		/// Takes in a Zenlavo.Model.Common.YPayment model and generates a JsonModel from it.
		/// </summary>
		/// <param name="ypayment"></param>
		public YPaymentJsonModel(Zenlavo.Model.Common.YPayment ypayment) : this()
		{
			// A null payment leaves all properties at their defaults.
			if(ypayment != null)
			{
				this.HomeBuyerID = ypayment.HomeBuyerID;
				this.PaymentID = ypayment.PaymentID;
				this.PaymentDescription = ypayment.PaymentDescription;
				this.Amount = ypayment.Amount;
				this.Date = ypayment.Date;
				this.CheckNumber = ypayment.CheckNumber;
				this.UnusedString = ypayment.UnusedString;
				this.InsertedBy = ypayment.InsertedBy;
				this.InsertedDateTime = ypayment.InsertedDateTime;
				this.LastChangedBy = ypayment.LastChangedBy;
				this.LastChangedDateTime = ypayment.LastChangedDateTime;
			}
		}
		#endregion Constructors

		#region Properties
		#region PAY2
        [Newtonsoft.Json.JsonProperty] public int HomeBuyerID { get; set; }
        [Newtonsoft.Json.JsonProperty] public int PaymentID { get; set; }
        [Newtonsoft.Json.JsonProperty] public string PaymentDescription { get; set; }
        [Newtonsoft.Json.JsonProperty] public double Amount { get; set; }
		/// <summary>
		/// Date is a Zenlavo type rather than DateTime, so Json.NET needs ZenlavoDateConverter to
		/// read and write it.
		/// </summary>
		[Newtonsoft.Json.JsonProperty][Newtonsoft.Json.JsonConverter(typeof(ZenlavoDateConverter))] public Zenlavo.Model.Types.Date Date { get; set; }
        [Newtonsoft.Json.JsonProperty] public string CheckNumber { get; set; }
        [Newtonsoft.Json.JsonProperty] public string UnusedString { get; set; }
        [Newtonsoft.Json.JsonProperty] public string InsertedBy { get; set; }
        [Newtonsoft.Json.JsonProperty] public Nullable<System.DateTime> InsertedDateTime { get; set; }
        [Newtonsoft.Json.JsonProperty] public string LastChangedBy { get; set; }
        [Newtonsoft.Json.JsonProperty] public Nullable<System.DateTime> LastChangedDateTime { get; set; }
		#endregion PAY2
		#endregion

		#region Public Methods
		/// <summary>
		/// Generate a Zenlavo.Model.Common.YPayment model from this JsonModel.
		/// </summary>
		/// <returns></returns>
		public Zenlavo.Model.Common.YPayment GenerateModel()
		{
			// An existing payment with the same PaymentID is reused and overwritten field by
			// field. Otherwise a new payment is created below.
			Zenlavo.Model.Common.YPayment item = Zenlavo.Model.Common.YPayment.Get(this.PaymentID);
			if(item == null)
				item = new Zenlavo.Model.Common.YPayment();

            // All fields are copied, so properties left out of the JSON replace the stored values
            // with their defaults.
            item.HomeBuyerID = this.HomeBuyerID;
            item.PaymentID = this.PaymentID;
            item.PaymentDescription = this.PaymentDescription;
            item.Amount = this.Amount;
            item.Date = this.Date;
            item.CheckNumber = this.CheckNumber;
            item.UnusedString = this.UnusedString;
            item.InsertedBy = this.InsertedBy;
            item.InsertedDateTime = this.InsertedDateTime;
            item.LastChangedBy = this.LastChangedBy;
            item.LastChangedDateTime = this.LastChangedDateTime;

			// The payment is returned without being saved.
			return item;
		}

		/// <summary>
		/// String representation
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return "YPaymentJsonModel";
		}

		/// <summary>
		/// Two items are equal if their primary keys match.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{ // Two items are equal if their keys are equal.
			// Payments are equal when PaymentID alone matches, whatever their amounts or dates.
			return obj != null && obj is YPaymentJsonModel && ((YPaymentJsonModel)obj).PaymentID == this.PaymentID;
		}

		/// <summary>
		/// HashCode for this type of object
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Matches Equals. PaymentID must not change while the object sits in a hashed
			// collection.
			return this.PaymentID.GetHashCode();
		}

		/// <summary>
		///  Converts a list of model items into a list of JsonModel items.
		/// </summary>
		/// <param name="models"></param>
		/// <returns></returns>
		public static System.Collections.Generic.List<YPaymentJsonModel> ToJsonModel(System.Collections.Generic.List<Zenlavo.Model.Common.YPayment> models)
		{
			System.Collections.Generic.List<YPaymentJsonModel> jsonModels = new System.Collections.Generic.List<YPaymentJsonModel>();
			// A null list becomes an empty list. Null entries become default-filled objects.
			if(models != null)
			{
				foreach(Zenlavo.Model.Common.YPayment item in models)
				{
					jsonModels.Add(new YPaymentJsonModel(item));
				}
			}

			return jsonModels;
		}
		#endregion Public Methods
	}
}
