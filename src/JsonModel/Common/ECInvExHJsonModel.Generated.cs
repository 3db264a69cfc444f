/*
 * Carries one invoice header record between the domain type Zenlavo.Model.Common.ECInvExH and JSON
 * through Json.NET. Outbound, the public constructor and the static ToJsonModel copy every field
 * of domain objects into instances of this class. Inbound, Json.NET builds an instance through the
 * private constructor, which seeds defaults, and then overwrites whatever the JSON supplies.
 * GenerateModel then copies every field onto the stored record whose key equals Seq_Num, or onto a
 * fresh object if none exists. Seq_Num is also the only value that Equals and GetHashCode compare.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.Common
{
	/// <summary>
	/// The class-level attribute declares the type as a JSON object, and each property below is
	/// also opted in with its own JsonProperty attribute, so a new field should follow the same
	/// pattern.
	/// </summary>
	[JsonObject]
	public class ECInvExHJsonModel 
	{
		/// <summary>
		/// Json.NET calls this parameterless constructor when it deserializes, even though it is
		/// private, and then sets only the properties present in the JSON. Any field the JSON omits
		/// therefore keeps the default assigned here. A field sent as JSON null is still set to
		/// null under Json.NET's default null handling.
		/// </summary>
		[JsonConstructor]
		private ECInvExHJsonModel() : base() 
		{
			// Text fields start as empty strings rather than null, so a member missing from the
			// JSON reaches GenerateModel as "".
			Header = "";
			SenderID = "";
			ReceiverID = "";
			TransDate = "";
			Control_Num = "";
			Test_Prod = "";
			// Date-typed and DateTime? fields start as null, which is how an absent date is
			// represented.
			Invoice_Date = null;
			Invoice_Num = "";
			PurOrder_Date = null;
			PurOrder_Num = "";
			Account_Num = "";
			Pay_Meth = "";
			Ship_From = "";
			Res_Num = "";
			Sidemark = "";
			Supp_Name = "";
			Supp_Add1 = "";
			Supp_Add2 = "";
			Supp_City = "";
			Supp_State = "";
			Supp_Zip = "";
			Supp_Country = "";
			Store_Name = "";
			Store_Add1 = "";
			Store_Add2 = "";
			Store_City = "";
			Store_State = "";
			Store_Zip = "";
			Store_Country = "";
			ShipTo_Name = "";
			ShipTo_Add1 = "";
			ShipTo_Add2 = "";
			ShipTo_City = "";
			ShipTo_State = "";
			ShipTo_Zip = "";
			ShipTo_Country = "";
			BillTo_Name = "";
			BillTo_Add1 = "";
			BillTo_Add2 = "";
			BillTo_City = "";
			BillTo_State = "";
			BillTo_Zip = "";
			BillTo_Country = "";
			Header_Notes = "";
			Net_Due_Date = null;
			Terms_Type_Code = "";
			Disc_Due_Date1 = null;
			Disc_Percent1 = "";
			Disc_Amount1 = "";
			Deferred_Due_Date1 = null;
			Deferred_Amt_Due1 = "";
			Disc_Due_Date2 = null;
			Disc_Percent2 = "";
			Disc_Amount2 = "";
			Deferred_Due_Date2 = null;
			Deferred_Amt_Due2 = "";
			Disc_Due_Date3 = null;
			Disc_Percent3 = "";
			Disc_Amount3 = "";
			Deferred_Due_Date3 = null;
			Deferred_Amt_Due3 = "";
			Disc_Due_Date4 = null;
			Disc_Percent4 = "";
			Disc_Amount4 = "";
			Deferred_Due_Date4 = null;
			Deferred_Amt_Due4 = "";
			Disc_Due_Date5 = null;
			Disc_Percent5 = "";
			Disc_Amount5 = "";
			Deferred_Due_Date5 = null;
			Deferred_Amt_Due5 = "";
			Terms_Desc = "";
			Inv_Tot = "";
			Disc_Amt = "";
			Ship_Date = null;
			Ship_Charge = "";
			Delivery_Charge = "";
			Fuel_Charge = "";
			Tax_Charge = "";
			Freight = "";
			Special_Finish = "";
			Pallet_Charge = "";
			Discount = "";
			Advertising_Charge = "";
			SCAC = "";
			Carrier_Name = "";
			BOL_Num = "";
			Fill = "";
			// With no Seq_Num in the JSON, the key stays 0, and GenerateModel then looks up record
			// 0.
			Seq_Num = 0;
			Status = "";
			// Terms_to_Use defaults to false and Tot_Paid_Amt to 0, which are the CLR defaults for
			// these value types.
			Terms_to_Use = false;
			Tot_Paid_Amt = 0;
			Header_Note = "";
			ZENLAVO_Invoice_Num = "";
			ZENLAVO_Supplier = "";
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		/// <summary>
		/// Builds the JSON form of an existing domain record. Chaining to this() applies every
		/// default first, so passing null yields an instance that holds only those defaults
		/// (Seq_Num 0, empty strings, null dates) rather than throwing.
		/// </summary>
		public ECInvExHJsonModel(Zenlavo.Model.Common.ECInvExH ecinvexh) : this() 
		{
			// Without this guard, reading the first property of a null argument would throw a
			// NullReferenceException.
			if(ecinvexh != null)
			{
				// Each value is assigned straight across with no conversion or trimming, so nulls
				// in the domain object stay null here and replace the "" defaults.
				this.Header = ecinvexh.Header;
				this.SenderID = ecinvexh.SenderID;
				this.ReceiverID = ecinvexh.ReceiverID;
				this.TransDate = ecinvexh.TransDate;
				this.Control_Num = ecinvexh.Control_Num;
				this.Test_Prod = ecinvexh.Test_Prod;
				this.Invoice_Date = ecinvexh.Invoice_Date;
				this.Invoice_Num = ecinvexh.Invoice_Num;
				this.PurOrder_Date = ecinvexh.PurOrder_Date;
				this.PurOrder_Num = ecinvexh.PurOrder_Num;
				this.Account_Num = ecinvexh.Account_Num;
				this.Pay_Meth = ecinvexh.Pay_Meth;
				this.Ship_From = ecinvexh.Ship_From;
				this.Res_Num = ecinvexh.Res_Num;
				this.Sidemark = ecinvexh.Sidemark;
				this.Supp_Name = ecinvexh.Supp_Name;
				this.Supp_Add1 = ecinvexh.Supp_Add1;
				this.Supp_Add2 = ecinvexh.Supp_Add2;
				this.Supp_City = ecinvexh.Supp_City;
				this.Supp_State = ecinvexh.Supp_State;
				this.Supp_Zip = ecinvexh.Supp_Zip;
				this.Supp_Country = ecinvexh.Supp_Country;
				this.Store_Name = ecinvexh.Store_Name;
				this.Store_Add1 = ecinvexh.Store_Add1;
				this.Store_Add2 = ecinvexh.Store_Add2;
				this.Store_City = ecinvexh.Store_City;
				this.Store_State = ecinvexh.Store_State;
				this.Store_Zip = ecinvexh.Store_Zip;
				this.Store_Country = ecinvexh.Store_Country;
				this.ShipTo_Name = ecinvexh.ShipTo_Name;
				this.ShipTo_Add1 = ecinvexh.ShipTo_Add1;
				this.ShipTo_Add2 = ecinvexh.ShipTo_Add2;
				this.ShipTo_City = ecinvexh.ShipTo_City;
				this.ShipTo_State = ecinvexh.ShipTo_State;
				this.ShipTo_Zip = ecinvexh.ShipTo_Zip;
				this.ShipTo_Country = ecinvexh.ShipTo_Country;
				this.BillTo_Name = ecinvexh.BillTo_Name;
				this.BillTo_Add1 = ecinvexh.BillTo_Add1;
				this.BillTo_Add2 = ecinvexh.BillTo_Add2;
				this.BillTo_City = ecinvexh.BillTo_City;
				this.BillTo_State = ecinvexh.BillTo_State;
				this.BillTo_Zip = ecinvexh.BillTo_Zip;
				this.BillTo_Country = ecinvexh.BillTo_Country;
				this.Header_Notes = ecinvexh.Header_Notes;
				this.Net_Due_Date = ecinvexh.Net_Due_Date;
				this.Terms_Type_Code = ecinvexh.Terms_Type_Code;
				this.Disc_Due_Date1 = ecinvexh.Disc_Due_Date1;
				this.Disc_Percent1 = ecinvexh.Disc_Percent1;
				this.Disc_Amount1 = ecinvexh.Disc_Amount1;
				this.Deferred_Due_Date1 = ecinvexh.Deferred_Due_Date1;
				this.Deferred_Amt_Due1 = ecinvexh.Deferred_Amt_Due1;
				this.Disc_Due_Date2 = ecinvexh.Disc_Due_Date2;
				this.Disc_Percent2 = ecinvexh.Disc_Percent2;
				this.Disc_Amount2 = ecinvexh.Disc_Amount2;
				this.Deferred_Due_Date2 = ecinvexh.Deferred_Due_Date2;
				this.Deferred_Amt_Due2 = ecinvexh.Deferred_Amt_Due2;
				this.Disc_Due_Date3 = ecinvexh.Disc_Due_Date3;
				this.Disc_Percent3 = ecinvexh.Disc_Percent3;
				this.Disc_Amount3 = ecinvexh.Disc_Amount3;
				this.Deferred_Due_Date3 = ecinvexh.Deferred_Due_Date3;
				this.Deferred_Amt_Due3 = ecinvexh.Deferred_Amt_Due3;
				this.Disc_Due_Date4 = ecinvexh.Disc_Due_Date4;
				this.Disc_Percent4 = ecinvexh.Disc_Percent4;
				this.Disc_Amount4 = ecinvexh.Disc_Amount4;
				this.Deferred_Due_Date4 = ecinvexh.Deferred_Due_Date4;
				this.Deferred_Amt_Due4 = ecinvexh.Deferred_Amt_Due4;
				this.Disc_Due_Date5 = ecinvexh.Disc_Due_Date5;
				this.Disc_Percent5 = ecinvexh.Disc_Percent5;
				this.Disc_Amount5 = ecinvexh.Disc_Amount5;
				this.Deferred_Due_Date5 = ecinvexh.Deferred_Due_Date5;
				this.Deferred_Amt_Due5 = ecinvexh.Deferred_Amt_Due5;
				this.Terms_Desc = ecinvexh.Terms_Desc;
				this.Inv_Tot = ecinvexh.Inv_Tot;
				this.Disc_Amt = ecinvexh.Disc_Amt;
				this.Ship_Date = ecinvexh.Ship_Date;
				this.Ship_Charge = ecinvexh.Ship_Charge;
				this.Delivery_Charge = ecinvexh.Delivery_Charge;
				this.Fuel_Charge = ecinvexh.Fuel_Charge;
				this.Tax_Charge = ecinvexh.Tax_Charge;
				this.Freight = ecinvexh.Freight;
				this.Special_Finish = ecinvexh.Special_Finish;
				this.Pallet_Charge = ecinvexh.Pallet_Charge;
				this.Discount = ecinvexh.Discount;
				this.Advertising_Charge = ecinvexh.Advertising_Charge;
				this.SCAC = ecinvexh.SCAC;
				this.Carrier_Name = ecinvexh.Carrier_Name;
				this.BOL_Num = ecinvexh.BOL_Num;
				this.Fill = ecinvexh.Fill;
				// Seq_Num is the identity of the record: Equals, GetHashCode and the lookup in
				// GenerateModel all depend on it being copied.
				this.Seq_Num = ecinvexh.Seq_Num;
				this.Status = ecinvexh.Status;
				this.Terms_to_Use = ecinvexh.Terms_to_Use;
				this.Tot_Paid_Amt = ecinvexh.Tot_Paid_Amt;
				this.Header_Note = ecinvexh.Header_Note;
				this.ZENLAVO_Invoice_Num = ecinvexh.ZENLAVO_Invoice_Num;
				this.ZENLAVO_Supplier = ecinvexh.ZENLAVO_Supplier;
				this.InsertedBy = ecinvexh.InsertedBy;
				this.InsertedDateTime = ecinvexh.InsertedDateTime;
				this.LastChangedBy = ecinvexh.LastChangedBy;
				this.LastChangedDateTime = ecinvexh.LastChangedDateTime;
			}
		}

		/// <summary>
		/// Header, sender, receiver, transaction date, control number and test/production flag are
		/// all kept as raw strings, and nothing here validates their format.
		/// </summary>
		[JsonProperty]
		public String Header {get; set;}

		[JsonProperty]
		public String SenderID {get; set;}

		[JsonProperty]
		public String ReceiverID {get; set;}

		[JsonProperty]
		public String TransDate {get; set;}

		[JsonProperty]
		public String Control_Num {get; set;}

		[JsonProperty]
		public String Test_Prod {get; set;}

		/// <summary>
		/// Date-typed members are read and written through ZenlavoDateConverter, not Json.NET's
		/// default handling. Every Date property below carries the same attribute, so a new date
		/// field needs it too.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date Invoice_Date {get; set;}

		[JsonProperty]
		public String Invoice_Num {get; set;}

		/// <summary>
		/// The same converter attribute covers every Date-typed member (purchase order, net due,
		/// the discount and deferred due dates, ship date). InsertedDateTime and
		/// LastChangedDateTime are DateTime? and do not carry it.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date PurOrder_Date {get; set;}

		[JsonProperty]
		public String PurOrder_Num {get; set;}

		[JsonProperty]
		public String Account_Num {get; set;}

		[JsonProperty]
		public String Pay_Meth {get; set;}

		[JsonProperty]
		public String Ship_From {get; set;}

		[JsonProperty]
		public String Res_Num {get; set;}

		[JsonProperty]
		public String Sidemark {get; set;}

		/// <summary>
		/// Supplier, store, ship-to and bill-to addresses each use the same seven-field layout:
		/// name, two address lines, city, state, zip, country.
		/// </summary>
		[JsonProperty]
		public String Supp_Name {get; set;}

		[JsonProperty]
		public String Supp_Add1 {get; set;}

		[JsonProperty]
		public String Supp_Add2 {get; set;}

		[JsonProperty]
		public String Supp_City {get; set;}

		[JsonProperty]
		public String Supp_State {get; set;}

		[JsonProperty]
		public String Supp_Zip {get; set;}

		[JsonProperty]
		public String Supp_Country {get; set;}

		[JsonProperty]
		public String Store_Name {get; set;}

		[JsonProperty]
		public String Store_Add1 {get; set;}

		[JsonProperty]
		public String Store_Add2 {get; set;}

		[JsonProperty]
		public String Store_City {get; set;}

		[JsonProperty]
		public String Store_State {get; set;}

		[JsonProperty]
		public String Store_Zip {get; set;}

		[JsonProperty]
		public String Store_Country {get; set;}

		[JsonProperty]
		public String ShipTo_Name {get; set;}

		[JsonProperty]
		public String ShipTo_Add1 {get; set;}

		[JsonProperty]
		public String ShipTo_Add2 {get; set;}

		[JsonProperty]
		public String ShipTo_City {get; set;}

		[JsonProperty]
		public String ShipTo_State {get; set;}

		[JsonProperty]
		public String ShipTo_Zip {get; set;}

		[JsonProperty]
		public String ShipTo_Country {get; set;}

		[JsonProperty]
		public String BillTo_Name {get; set;}

		[JsonProperty]
		public String BillTo_Add1 {get; set;}

		[JsonProperty]
		public String BillTo_Add2 {get; set;}

		[JsonProperty]
		public String BillTo_City {get; set;}

		[JsonProperty]
		public String BillTo_State {get; set;}

		[JsonProperty]
		public String BillTo_Zip {get; set;}

		[JsonProperty]
		public String BillTo_Country {get; set;}

		[JsonProperty]
		public String Header_Notes {get; set;}

		/// <summary>
		/// Net_Due_Date is serialized through ZenlavoDateConverter like the other Date fields.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date Net_Due_Date {get; set;}

		[JsonProperty]
		public String Terms_Type_Code {get; set;}

		/// <summary>
		/// Payment terms repeat in five numbered slots. Each slot holds a discount due date,
		/// discount percent, discount amount, deferred due date and deferred amount, and the slots
		/// are copied independently in both directions.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date Disc_Due_Date1 {get; set;}

		/// <summary>
		/// Percent and amount values are strings, so a value such as "2.5" passes through unparsed,
		/// and any numeric meaning is left to the domain model's consumers.
		/// </summary>
		[JsonProperty]
		public String Disc_Percent1 {get; set;}

		[JsonProperty]
		public String Disc_Amount1 {get; set;}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date Deferred_Due_Date1 {get; set;}

		[JsonProperty]
		public String Deferred_Amt_Due1 {get; set;}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date Disc_Due_Date2 {get; set;}

		[JsonProperty]
		public String Disc_Percent2 {get; set;}

		[JsonProperty]
		public String Disc_Amount2 {get; set;}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date Deferred_Due_Date2 {get; set;}

		[JsonProperty]
		public String Deferred_Amt_Due2 {get; set;}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date Disc_Due_Date3 {get; set;}

		[JsonProperty]
		public String Disc_Percent3 {get; set;}

		[JsonProperty]
		public String Disc_Amount3 {get; set;}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date Deferred_Due_Date3 {get; set;}

		[JsonProperty]
		public String Deferred_Amt_Due3 {get; set;}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date Disc_Due_Date4 {get; set;}

		[JsonProperty]
		public String Disc_Percent4 {get; set;}

		[JsonProperty]
		public String Disc_Amount4 {get; set;}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date Deferred_Due_Date4 {get; set;}

		[JsonProperty]
		public String Deferred_Amt_Due4 {get; set;}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date Disc_Due_Date5 {get; set;}

		[JsonProperty]
		public String Disc_Percent5 {get; set;}

		[JsonProperty]
		public String Disc_Amount5 {get; set;}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date Deferred_Due_Date5 {get; set;}

		[JsonProperty]
		public String Deferred_Amt_Due5 {get; set;}

		[JsonProperty]
		public String Terms_Desc {get; set;}

		/// <summary>
		/// The invoice total, discount and the charge fields that follow are also strings, unlike
		/// Tot_Paid_Amt, which is a Double.
		/// </summary>
		[JsonProperty]
		public String Inv_Tot {get; set;}

		[JsonProperty]
		public String Disc_Amt {get; set;}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date Ship_Date {get; set;}

		[JsonProperty]
		public String Ship_Charge {get; set;}

		[JsonProperty]
		public String Delivery_Charge {get; set;}

		[JsonProperty]
		public String Fuel_Charge {get; set;}

		[JsonProperty]
		public String Tax_Charge {get; set;}

		[JsonProperty]
		public String Freight {get; set;}

		[JsonProperty]
		public String Special_Finish {get; set;}

		[JsonProperty]
		public String Pallet_Charge {get; set;}

		[JsonProperty]
		public String Discount {get; set;}

		[JsonProperty]
		public String Advertising_Charge {get; set;}

		[JsonProperty]
		public String SCAC {get; set;}

		[JsonProperty]
		public String Carrier_Name {get; set;}

		[JsonProperty]
		public String BOL_Num {get; set;}

		[JsonProperty]
		public String Fill {get; set;}

		/// <summary>
		/// Record key, defaulting to 0; see Equals and GenerateModel for how it is used.
		/// </summary>
		[JsonProperty]
		public Int32 Seq_Num {get; set;}

		[JsonProperty]
		public String Status {get; set;}

		/// <summary>
		/// Boolean flag that serializes as JSON true/false and defaults to false when absent.
		/// </summary>
		[JsonProperty]
		public Boolean Terms_to_Use {get; set;}

		/// <summary>
		/// Numeric paid total, written as a JSON number; the charge and total fields above are JSON
		/// strings.
		/// </summary>
		[JsonProperty]
		public Double Tot_Paid_Amt {get; set;}

		[JsonProperty]
		public String Header_Note {get; set;}

		[JsonProperty]
		public String ZENLAVO_Invoice_Num {get; set;}

		[JsonProperty]
		public String ZENLAVO_Supplier {get; set;}

		[JsonProperty]
		public String InsertedBy {get; set;}

		/// <summary>
		/// Audit timestamp as nullable DateTime. It carries no JsonConverter attribute, so
		/// Json.NET's standard date handling applies instead of ZenlavoDateConverter.
		/// </summary>
		[JsonProperty]
		public DateTime? InsertedDateTime {get; set;}

		[JsonProperty]
		public String LastChangedBy {get; set;}

		[JsonProperty]
		public DateTime? LastChangedDateTime {get; set;}


		/// <summary>
		/// Converts the JSON form back into a domain object. It first looks for an existing
		/// ECInvExH whose key is Seq_Num; if one is found, that object is updated, otherwise a new
		/// one is created. The method only assigns fields and returns the object; it contains no
		/// save call.
		/// </summary>
		public Zenlavo.Model.Common.ECInvExH GenerateModel()
		{
			// For example, JSON carrying Seq_Num 42 makes this call Get(42). If record 42 exists,
			// each of its fields is replaced below, including fields the JSON omitted, which
			// arrive as the constructor defaults ("" or null).
			Zenlavo.Model.Common.ECInvExH answer = Zenlavo.Model.Common.ECInvExH.Get(this.Seq_Num);
			if(answer == null) 
			{
				// When no record matches, a new object is used, and its Seq_Num is then set from
				// this instance in the copy below.
				answer = new Zenlavo.Model.Common.ECInvExH();
			}

			// The copy assigns every field, including the key and the audit fields, so whatever
			// the JSON held for InsertedBy or LastChangedDateTime lands on the domain object
			// unchanged.
			answer.Header = this.Header;
			answer.SenderID = this.SenderID;
			answer.ReceiverID = this.ReceiverID;
			answer.TransDate = this.TransDate;
			answer.Control_Num = this.Control_Num;
			answer.Test_Prod = this.Test_Prod;
			answer.Invoice_Date = this.Invoice_Date;
			answer.Invoice_Num = this.Invoice_Num;
			answer.PurOrder_Date = this.PurOrder_Date;
			answer.PurOrder_Num = this.PurOrder_Num;
			answer.Account_Num = this.Account_Num;
			answer.Pay_Meth = this.Pay_Meth;
			answer.Ship_From = this.Ship_From;
			answer.Res_Num = this.Res_Num;
			answer.Sidemark = this.Sidemark;
			answer.Supp_Name = this.Supp_Name;
			answer.Supp_Add1 = this.Supp_Add1;
			answer.Supp_Add2 = this.Supp_Add2;
			answer.Supp_City = this.Supp_City;
			answer.Supp_State = this.Supp_State;
			answer.Supp_Zip = this.Supp_Zip;
			answer.Supp_Country = this.Supp_Country;
			answer.Store_Name = this.Store_Name;
			answer.Store_Add1 = this.Store_Add1;
			answer.Store_Add2 = this.Store_Add2;
			answer.Store_City = this.Store_City;
			answer.Store_State = this.Store_State;
			answer.Store_Zip = this.Store_Zip;
			answer.Store_Country = this.Store_Country;
			answer.ShipTo_Name = this.ShipTo_Name;
			answer.ShipTo_Add1 = this.ShipTo_Add1;
			answer.ShipTo_Add2 = this.ShipTo_Add2;
			answer.ShipTo_City = this.ShipTo_City;
			answer.ShipTo_State = this.ShipTo_State;
			answer.ShipTo_Zip = this.ShipTo_Zip;
			answer.ShipTo_Country = this.ShipTo_Country;
			answer.BillTo_Name = this.BillTo_Name;
			answer.BillTo_Add1 = this.BillTo_Add1;
			answer.BillTo_Add2 = this.BillTo_Add2;
			answer.BillTo_City = this.BillTo_City;
			answer.BillTo_State = this.BillTo_State;
			answer.BillTo_Zip = this.BillTo_Zip;
			answer.BillTo_Country = this.BillTo_Country;
			answer.Header_Notes = this.Header_Notes;
			answer.Net_Due_Date = this.Net_Due_Date;
			answer.Terms_Type_Code = this.Terms_Type_Code;
			answer.Disc_Due_Date1 = this.Disc_Due_Date1;
			answer.Disc_Percent1 = this.Disc_Percent1;
			answer.Disc_Amount1 = this.Disc_Amount1;
			answer.Deferred_Due_Date1 = this.Deferred_Due_Date1;
			answer.Deferred_Amt_Due1 = this.Deferred_Amt_Due1;
			answer.Disc_Due_Date2 = this.Disc_Due_Date2;
			answer.Disc_Percent2 = this.Disc_Percent2;
			answer.Disc_Amount2 = this.Disc_Amount2;
			answer.Deferred_Due_Date2 = this.Deferred_Due_Date2;
			answer.Deferred_Amt_Due2 = this.Deferred_Amt_Due2;
			answer.Disc_Due_Date3 = this.Disc_Due_Date3;
			answer.Disc_Percent3 = this.Disc_Percent3;
			answer.Disc_Amount3 = this.Disc_Amount3;
			answer.Deferred_Due_Date3 = this.Deferred_Due_Date3;
			answer.Deferred_Amt_Due3 = this.Deferred_Amt_Due3;
			answer.Disc_Due_Date4 = this.Disc_Due_Date4;
			answer.Disc_Percent4 = this.Disc_Percent4;
			answer.Disc_Amount4 = this.Disc_Amount4;
			answer.Deferred_Due_Date4 = this.Deferred_Due_Date4;
			answer.Deferred_Amt_Due4 = this.Deferred_Amt_Due4;
			answer.Disc_Due_Date5 = this.Disc_Due_Date5;
			answer.Disc_Percent5 = this.Disc_Percent5;
			answer.Disc_Amount5 = this.Disc_Amount5;
			answer.Deferred_Due_Date5 = this.Deferred_Due_Date5;
			answer.Deferred_Amt_Due5 = this.Deferred_Amt_Due5;
			answer.Terms_Desc = this.Terms_Desc;
			answer.Inv_Tot = this.Inv_Tot;
			answer.Disc_Amt = this.Disc_Amt;
			answer.Ship_Date = this.Ship_Date;
			answer.Ship_Charge = this.Ship_Charge;
			answer.Delivery_Charge = this.Delivery_Charge;
			answer.Fuel_Charge = this.Fuel_Charge;
			answer.Tax_Charge = this.Tax_Charge;
			answer.Freight = this.Freight;
			answer.Special_Finish = this.Special_Finish;
			answer.Pallet_Charge = this.Pallet_Charge;
			answer.Discount = this.Discount;
			answer.Advertising_Charge = this.Advertising_Charge;
			answer.SCAC = this.SCAC;
			answer.Carrier_Name = this.Carrier_Name;
			answer.BOL_Num = this.BOL_Num;
			answer.Fill = this.Fill;
			// For a found record this writes back the same key that located it. For a new object
			// it is the only place the key is set.
			answer.Seq_Num = this.Seq_Num;
			answer.Status = this.Status;
			answer.Terms_to_Use = this.Terms_to_Use;
			answer.Tot_Paid_Amt = this.Tot_Paid_Amt;
			answer.Header_Note = this.Header_Note;
			answer.ZENLAVO_Invoice_Num = this.ZENLAVO_Invoice_Num;
			answer.ZENLAVO_Supplier = this.ZENLAVO_Supplier;
			// Audit values come from the JSON rather than being stamped here, so callers that need
			// fresh audit data must set these fields after GenerateModel returns.
			answer.InsertedBy = this.InsertedBy;
			answer.InsertedDateTime = this.InsertedDateTime;
			answer.LastChangedBy = this.LastChangedBy;
			answer.LastChangedDateTime = this.LastChangedDateTime;


			return answer;
		}

		/// <summary>
		/// Returns a fixed label and no field values, so log output cannot tell two instances
		/// apart.
		/// </summary>
		public override String ToString() 
		{
			return "ECInvExHJsonModel";
		}

		/// <summary>
		/// Two instances are equal when both are this type and share Seq_Num, whatever their other
		/// fields hold. For example, two default-built instances both have Seq_Num 0 and compare
		/// equal even if every other value differs.
		/// </summary>
		public override bool Equals(Object obj) 
		{
			return obj != null && obj is ECInvExHJsonModel && ((ECInvExHJsonModel)obj).Seq_Num == this.Seq_Num;
		}

		/// <summary>
		/// Hashes only Seq_Num, which keeps it consistent with Equals. Because Seq_Num has a public
		/// setter, changing it after adding an instance to a HashSet or Dictionary would leave the
		/// instance under its old hash.
		/// </summary>
		public override int GetHashCode()
		{
			return this.Seq_Num.GetHashCode();
		}		public static List<ECInvExHJsonModel> ToJsonModel(List<Zenlavo.Model.Common.ECInvExH> models)
		{
			// Batch conversion used by ToJsonModel. The returned list is never null: a null input
			// list gives an empty list.
			List<ECInvExHJsonModel> answer = new List<ECInvExHJsonModel>();
			if(models != null) 
			{
				// Output order matches input order, one entry per element, so duplicates in the
				// input stay duplicated.
				foreach(Zenlavo.Model.Common.ECInvExH model in models)
				{
					// A null element is not skipped. The constructor's null guard turns it into a
					// default instance with Seq_Num 0.
					answer.Add(new ECInvExHJsonModel(model));
				}
			}
			// The list is newly allocated on every call, so callers may add to or remove from it
			// without affecting the input list.
			return answer;
		}
    }
}
