/*
 * Carries a PersonnelYTD entity in a form Newtonsoft.Json can serialize, with properties renamed
 * from the entity's short names (PerSeqNum, Act, Sub). The constructor copies an entity in, and
 * GenerateModel copies the values back onto the stored record with the same SeqNum or onto a new
 * one. ToJsonModel maps a list element by element. Equality and hashing use SeqNum only.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class PersonnelYTDJsonModel
	{
		/// <summary>
		/// Defaults set here survive for any property absent from the JSON being deserialized.
		/// </summary>
		[JsonConstructor]
		private PersonnelYTDJsonModel()
		{
			this.SeqNum = 0;
			this.PersonnelSeqNum = 0;
			this.Type = "";
			this.State = "";
			this.AccountCode = 0;
			this.SubAccountCode = 0;
			this.Amount = 0;
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
		}

		public PersonnelYTDJsonModel(PersonnelYTD personnelytd) : this()
		{
			// A null entity leaves every property at its default.
			if (personnelytd != null)
			{
				this.SeqNum = personnelytd.SeqNum;
				this.PersonnelSeqNum = personnelytd.PerSeqNum;
				this.Type = personnelytd.Type;
				this.State = personnelytd.State;
				this.AccountCode = personnelytd.Act;
				this.SubAccountCode = personnelytd.Sub;
				// The entity's Amount is nullable; a missing value is sent as 0, so a later
				// GenerateModel stores 0 where there was none.
				this.Amount = personnelytd.Amount.HasValue ? personnelytd.Amount.Value : 0;
				this.InsertedBy = personnelytd.InsertedBy;
				this.InsertedDateTime = personnelytd.InsertedDateTime;
				this.LastChangedBy = personnelytd.LastChangedBy;
				this.LastChangedDateTime = personnelytd.LastChangedDateTime;
			}
		}

		#region Properties
		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public int PersonnelSeqNum { get; set; }

		[JsonProperty]
		public string Type { get; set; }

		[JsonProperty]
		public string State { get; set; }

		[JsonProperty]
		public int AccountCode { get; set; }

		[JsonProperty]
		public byte SubAccountCode { get; set; }

		[JsonProperty]
		public double Amount { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }
		#endregion

		#region Functions
		public PersonnelYTD GenerateModel()
		{
			// Loading by SeqNum first keeps entity fields not mapped here; with no match a fresh
			// entity is used.
			PersonnelYTD ytd = PersonnelYTD.Get(this.SeqNum);
			if (ytd == null) ytd = new PersonnelYTD();
			ytd.SeqNum = this.SeqNum;
			ytd.PerSeqNum = this.PersonnelSeqNum;
			ytd.Type = this.Type;
			ytd.State = this.State;
			ytd.Act = this.AccountCode;
			ytd.Sub = this.SubAccountCode;
			ytd.Amount = this.Amount;
			ytd.InsertedBy = this.InsertedBy;
			ytd.InsertedDateTime = this.InsertedDateTime;
			ytd.LastChangedBy = this.LastChangedBy;
			ytd.LastChangedDateTime = this.LastChangedDateTime;
			return ytd;
		}

		public override string ToString() => "PersonnelYTDJsonModel";

		/// <summary>
		/// Matching on SeqNum alone means two new records both at 0 compare equal.
		/// </summary>
		public override bool Equals(object obj) =>
			obj != null && obj is PersonnelYTDJsonModel && ((PersonnelYTDJsonModel)obj).SeqNum == this.SeqNum;

		public override int GetHashCode() => this.SeqNum.GetHashCode();

		/// <summary>
		/// Null input returns an empty list; null elements become default-only models.
		/// </summary>
		public static List<PersonnelYTDJsonModel> ToJsonModel(List<PersonnelYTD> models)
		{
			var jsonModels = new List<PersonnelYTDJsonModel>();
			if (models != null)
			{
				foreach (var model in models)
				{
					jsonModels.Add(new PersonnelYTDJsonModel(model));
				}
			}
			return jsonModels;
		}
		#endregion
	}
}
