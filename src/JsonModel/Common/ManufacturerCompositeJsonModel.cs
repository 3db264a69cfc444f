/*
 * Maps a ManufacturerComposite to and from a JSON-friendly shape with Newtonsoft.Json. The public
 * constructor flattens the composite, converting both contact phones through
 * JsonHelper.TelephoneToJson and taking the note as its Html text. GenerateModel reverses this on
 * a composite built around the stored Manufacturer found by SeqNum, or on an empty composite.
 * Equality and hashing rest on SeqNum only.
 */
using Newtonsoft.Json;
using System;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class ManufacturerCompositeJsonModel
	{
		/// <summary>
		/// Json.NET uses this constructor when deserializing. String fields start as empty strings,
		/// while Note and the two timestamps start as null. GenerateModel treats a null Note as
		/// "leave the note unchanged".
		/// </summary>
		[JsonConstructor]
		private ManufacturerCompositeJsonModel()
		{
			this.SeqNum = 0;
			this.Manufacturer = "";
			this.ManufacturerAddress1 = "";
			this.ManufacturerAddress2 = "";
			this.ManufacturerCityState = "";
			this.ManufacturerContact = "";
			this.ManufacturerContactPhone = "";
			this.PayTo = "";
			this.Address1 = "";
			this.Address2 = "";
			this.CityState = "";
			this.PayeeContact = "";
			this.PayeeContactPhone = "";
			this.AccountNumber = "";
			this.EmailAddress1 = "";
			this.EmailAddress2 = "";
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
			this.Note = null;
		}

		/// <summary>
		/// Chains to the private constructor, so a null composite leaves every field at its
		/// default.
		/// </summary>
		public ManufacturerCompositeJsonModel(ManufacturerComposite manufacturer)
			: this()
		{
			if (manufacturer != null)
			{
				this.SeqNum = manufacturer.SeqNum;
				this.Manufacturer = manufacturer.Manufacturer;
				this.ManufacturerAddress1 = manufacturer.ManufacturerAddress1;
				this.ManufacturerAddress2 = manufacturer.ManufacturerAddress2;
				this.ManufacturerCityState = manufacturer.ManufacturerCityState;
				this.ManufacturerContact = manufacturer.ManufacturerContact;
                // Phones are stored in the JSON as whatever string JsonHelper.TelephoneToJson
                // returns. GenerateModel converts them back with TelephoneFromJson, so the two
                // helpers must agree on that format.
                this.ManufacturerContactPhone = JsonHelper.TelephoneToJson(manufacturer.ManufacturerContactPhone);
				this.PayTo = manufacturer.PayTo;
				this.Address1 = manufacturer.Address1;
				this.Address2 = manufacturer.Address2;
				this.CityState = manufacturer.CityState;
				this.PayeeContact = manufacturer.PayeeContact;
                this.PayeeContactPhone = JsonHelper.TelephoneToJson(manufacturer.PayeeContactPhone);
				this.AccountNumber = manufacturer.AccountNumber;
				this.EmailAddress1 = manufacturer.EmailAddress1;
				this.EmailAddress2 = manufacturer.EmailAddress2;
				this.InsertedBy = manufacturer.InsertedBy;
				this.InsertedDateTime = manufacturer.InsertedDateTime;
				this.LastChangedBy = manufacturer.LastChangedBy;
				this.LastChangedDateTime = manufacturer.LastChangedDateTime;
				// The JSON carries the note as its Html string, not as the note object.
				this.Note = manufacturer.Note.Html;
			}
		}

		[JsonProperty]
		public int SeqNum { get; set; }
		
		[JsonProperty]
		public string Manufacturer { get; set; }
		
		[JsonProperty]
		public string ManufacturerAddress1 { get; set; }
		
		[JsonProperty]
		public string ManufacturerAddress2 { get; set; }

		[JsonProperty]
		public string ManufacturerCityState { get; set; }

		[JsonProperty]
		public string ManufacturerContact { get; set; }

		[JsonProperty]
		public string ManufacturerContactPhone { get; set; }

		[JsonProperty]
		public string PayTo { get; set; }

		[JsonProperty]
		public string Address1 { get; set; }

		[JsonProperty]
		public string Address2 { get; set; }

		[JsonProperty]
		public string CityState { get; set; }

		[JsonProperty]
		public string PayeeContact { get; set; }

		[JsonProperty]
		public string PayeeContactPhone { get; set; }

		[JsonProperty]
		public string AccountNumber { get; set; }

		[JsonProperty]
		public string EmailAddress1 { get; set; }
		
		[JsonProperty]
		public string EmailAddress2 { get; set; }
		
		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		[JsonProperty]
		public string Note { get; set; }

		/// <summary>
		/// Looks up the stored Manufacturer by SeqNum. When one is found, the composite wraps it;
		/// otherwise a blank composite is made. Only the descriptive fields below are then
		/// overwritten. SeqNum and the audit fields are not written by this method, so they stay as
		/// the chosen constructor left them.
		/// </summary>
		public ManufacturerComposite GenerateModel()
		{
			Manufacturer manufacturer = Zenlavo.Model.Common.Manufacturer.Get(this.SeqNum);
			ManufacturerComposite manufacturerComposite = null;

			if (manufacturer != null)
			{
				manufacturerComposite = new ManufacturerComposite(manufacturer);
			}
			else
			{
				manufacturerComposite = new ManufacturerComposite();
			}
			
			// copy the attributes
			manufacturerComposite.Manufacturer = this.Manufacturer;
			manufacturerComposite.ManufacturerAddress1 = this.ManufacturerAddress1;
			manufacturerComposite.ManufacturerAddress2 = this.ManufacturerAddress2;
			manufacturerComposite.ManufacturerCityState = this.ManufacturerCityState;
			manufacturerComposite.ManufacturerContact = this.ManufacturerContact;
			manufacturerComposite.ManufacturerContactPhone = JsonHelper.TelephoneFromJson(this.ManufacturerContactPhone);
			manufacturerComposite.PayTo = this.PayTo;
			manufacturerComposite.Address1 = this.Address1;
			manufacturerComposite.Address2 = this.Address2;
			manufacturerComposite.CityState = this.CityState;
			manufacturerComposite.PayeeContact = this.PayeeContact;
			manufacturerComposite.PayeeContactPhone = JsonHelper.TelephoneFromJson(this.PayeeContactPhone);
			manufacturerComposite.AccountNumber = this.AccountNumber;
			manufacturerComposite.EmailAddress1 = this.EmailAddress1;
			manufacturerComposite.EmailAddress2 = this.EmailAddress2;

			// A null Note leaves the composite's existing note as it is, while an empty string
			// sets its Html to empty.
			if (this.Note != null)
			{
				manufacturerComposite.Note.Html = this.Note;
			}			

			return manufacturerComposite;
		}

		//================================================================================	
		// overrides
		//================================================================================
		public override string ToString()
		{
			return "ManufacturerCompositeJsonModel";
		}

		/// <summary>
		/// Equal when SeqNum matches, regardless of every other field.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null 
				&& obj is ManufacturerCompositeJsonModel 
				&& ((ManufacturerCompositeJsonModel)obj).SeqNum == this.SeqNum;
		}
		
		/// <summary>
		/// Hashes SeqNum only, so it agrees with Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}	
	}
}
