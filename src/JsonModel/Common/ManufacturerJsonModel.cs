/*
 * Converts a Manufacturer record to and from a flat JSON model serialized by Newtonsoft.Json,
 * keeping the record's own underscore-style property names. The public constructor copies every
 * field from a Manufacturer, routing the two contact phones through JsonHelper.TelephoneToJson.
 * GenerateModel loads the stored Manufacturer by SeqNum, or makes a new one, and writes every
 * field back, passing the phones through TelephoneFromJson. ToJsonModel converts lists, and
 * equality uses SeqNum alone.
 */
using Newtonsoft.Json;
using System;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Common;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class ManufacturerJsonModel
	{
		/// <summary>
		/// Json.NET uses this private constructor, so a property missing from the JSON keeps these
		/// defaults. Text gets empty strings, the terms, discount and two purchase totals get 0,
		/// and both timestamps get null.
		/// </summary>
		[JsonConstructor]
		private ManufacturerJsonModel()
		{
			this.SeqNum = 0;
			this.Manf = "";
			this.Manf_Address1 = "";
			this.Manf_Address2 = "";
			this.Manf_City_State = "";
			this.Manf_Cont = "";
			this.Manf_Cont_Phone = "";
			this.Pay_To = "";
			this.Address1 = "";
			this.Address2 = "";
			this.City_State = "";
			this.Payee_Cont = "";
			this.Payee_Cont_Phone = "";
			this.Terms_Days = 0;
			this.Disc_Perc = 0;
			this.Ytd_Purch_Grs = 0;
			this.Ytd_Purch_Net = 0;
			this.Account_No = "";
			this.EmailAddress1 = "";
			this.EmailAddress2 = "";
			this.Extra = "";
			this.Extra2 = "";
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
		}
		
		/// <summary>
		/// Chains to the defaults first. A null manufacturer therefore gives a model with SeqNum 0
		/// and empty fields instead of an exception.
		/// </summary>
		public ManufacturerJsonModel(Manufacturer manufacturer)
			: this()
		{
			if (manufacturer != null)
			{
				this.SeqNum = manufacturer.SeqNum;
				this.Manf = manufacturer.Manf;
				this.Manf_Address1 = manufacturer.Manf_Address1;
				this.Manf_Address2 = manufacturer.Manf_Address2;
				this.Manf_City_State = manufacturer.Manf_City_State;
				this.Manf_Cont = manufacturer.Manf_Cont;
                // The JSON holds each phone as the string produced by JsonHelper.TelephoneToJson,
                // and GenerateModel undoes it with TelephoneFromJson. A change to one helper needs
                // a matching change to the other.
                this.Manf_Cont_Phone = JsonHelper.TelephoneToJson(manufacturer.Manf_Cont_Phone);
				this.Pay_To = manufacturer.Pay_To;
				this.Address1 = manufacturer.Address1;
				this.Address2 = manufacturer.Address2;
				this.City_State = manufacturer.City_State;
				this.Payee_Cont = manufacturer.Payee_Cont;
                this.Payee_Cont_Phone = JsonHelper.TelephoneToJson(manufacturer.Payee_Cont_Phone);
				this.Terms_Days = manufacturer.Terms_Days;
				this.Disc_Perc = manufacturer.Disc_Perc;
				this.Ytd_Purch_Grs = manufacturer.Ytd_Purch_Grs;
				this.Ytd_Purch_Net = manufacturer.Ytd_Purch_Net;
				this.Account_No = manufacturer.Account_No;
				this.EmailAddress1 = manufacturer.EmailAddress1;
				this.EmailAddress2 = manufacturer.EmailAddress2;
				this.Extra = manufacturer.Extra;
				this.Extra2 = manufacturer.Extra2;
				this.InsertedBy = manufacturer.InsertedBy;
				this.InsertedDateTime = manufacturer.InsertedDateTime;
				this.LastChangedBy = manufacturer.LastChangedBy;
				this.LastChangedDateTime = manufacturer.LastChangedDateTime;
			}
		}
		
		[JsonProperty]
		public int SeqNum { get; set; }
		
		[JsonProperty]
		public string Manf { get; set; }
		
		[JsonProperty]
		public string Manf_Address1 { get; set; }
		
		[JsonProperty]
		public string Manf_Address2 { get; set; }
		
		[JsonProperty]
		public string Manf_City_State { get; set; }
		
		[JsonProperty]
		public string Manf_Cont { get; set; }
		
		[JsonProperty]
        public string Manf_Cont_Phone { get; set; }
		
		[JsonProperty]
		public string Pay_To { get; set; }
		
		[JsonProperty]
		public string Address1 { get; set; }
		
		[JsonProperty]
		public string Address2 { get; set; }
		
		[JsonProperty]
		public string City_State { get; set; }
		
		[JsonProperty]
		public string Payee_Cont { get; set; }
		
		[JsonProperty]
        public string Payee_Cont_Phone { get; set; }
		
		/// <summary>
		/// Held as a short, so its range is -32768 to 32767.
		/// </summary>
		[JsonProperty]
		public short Terms_Days { get; set; }
		
		/// <summary>
		/// Disc_Perc and the two year-to-date totals are doubles and pass through both directions
		/// without conversion.
		/// </summary>
		[JsonProperty]
		public double Disc_Perc { get; set; }
		
		[JsonProperty]
		public double Ytd_Purch_Grs { get; set; }
		
		[JsonProperty]
		public double Ytd_Purch_Net { get; set; }
		
		[JsonProperty]
		public string Account_No { get; set; }
		
		[JsonProperty]
		public string EmailAddress1 { get; set; }
		
		[JsonProperty]
		public string EmailAddress2 { get; set; }
		
		[JsonProperty]
		public string Extra { get; set; }
		
		[JsonProperty]
		public string Extra2 { get; set; }
		
		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }
		
		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// Fetches the stored Manufacturer with this SeqNum, or creates a new one when Get yields
		/// null. It then overwrites every mapped field with the values from the JSON, the audit
		/// names and timestamps included. The object is returned, and nothing here saves it.
		/// </summary>
		public Manufacturer GenerateModel()
		{
			Manufacturer manufacturer = Manufacturer.Get(this.SeqNum) ?? new Manufacturer();
			
			manufacturer.SeqNum = this.SeqNum;
			manufacturer.Manf = this.Manf;
			manufacturer.Manf_Address1 = this.Manf_Address1;
			manufacturer.Manf_Address2 = this.Manf_Address2;
			manufacturer.Manf_City_State = this.Manf_City_State;
			manufacturer.Manf_Cont = this.Manf_Cont;
            manufacturer.Manf_Cont_Phone = JsonHelper.TelephoneFromJson(this.Manf_Cont_Phone);
			manufacturer.Pay_To = this.Pay_To;
			manufacturer.Address1 = this.Address1;
			manufacturer.Address2 = this.Address2;
			manufacturer.City_State = this.City_State;
			manufacturer.Payee_Cont = this.Payee_Cont;
            manufacturer.Payee_Cont_Phone = JsonHelper.TelephoneFromJson(this.Payee_Cont_Phone);
			manufacturer.Terms_Days = this.Terms_Days;
			manufacturer.Disc_Perc = this.Disc_Perc;
			manufacturer.Ytd_Purch_Grs = this.Ytd_Purch_Grs;
			manufacturer.Ytd_Purch_Net = this.Ytd_Purch_Net;
			manufacturer.Account_No = this.Account_No;
			manufacturer.EmailAddress1 = this.EmailAddress1;
			manufacturer.EmailAddress2 = this.EmailAddress2;
			manufacturer.Extra = this.Extra;
			manufacturer.Extra2 = this.Extra2;
			manufacturer.InsertedBy = this.InsertedBy;
			manufacturer.InsertedDateTime = this.InsertedDateTime;
			manufacturer.LastChangedBy = this.LastChangedBy;
			manufacturer.LastChangedDateTime = this.LastChangedDateTime;

			return manufacturer;
		}
		
		//================================================================================	
		// overrides
		//================================================================================
		public override string ToString()
		{
			return "ManufacturerJsonModel";
		}

		/// <summary>
		/// Equality looks only at SeqNum. For example, a model built from a null manufacturer and
		/// any other model with SeqNum 0 are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null 
				&& obj is ManufacturerJsonModel 
				&& ((ManufacturerJsonModel)obj).SeqNum == this.SeqNum;
		}
		
		/// <summary>
		/// Consistent with Equals, since both depend on SeqNum alone.
		/// </summary>
		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}	
		
		//================================================================================	
		// statics
		//================================================================================
		public static List<ManufacturerJsonModel> ToJsonModel(List<Manufacturer> models)
		{
            // A null list yields an empty list. Null entries become default models, and the order
            // is kept.
            List<ManufacturerJsonModel> jsonModels = new List<ManufacturerJsonModel>();
            if (models != null)
            {
                foreach (var x in models)
                {
                    jsonModels.Add(new ManufacturerJsonModel(x));
                }
            }
			return jsonModels;
		}		
	}
}
