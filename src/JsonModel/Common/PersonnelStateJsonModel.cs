/*
 * Maps a PersonnelState entity to and from a shape that Newtonsoft.Json reads and writes through
 * the attributed properties. The entity constructor copies fields across, renaming several
 * (PerSeqNum to PersonnelSeqNum, Act to AccountCode, Depend to Dependents) and turning the numeric
 * Method into a flag. GenerateModel reverses the copy onto the stored entity found by SeqNum, or
 * onto a new one. ToJsonModel converts whole lists, and equality rests on SeqNum alone.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class PersonnelStateJsonModel
	{
		/// <summary>
		/// Json.NET builds instances here, so the defaults set below stay in place for any property
		/// missing from the incoming JSON, and strings start empty rather than null.
		/// </summary>
		[JsonConstructor]
		private PersonnelStateJsonModel()
		{
			this.SeqNum = 0;
			this.PersonnelSeqNum = 0;
			this.State_Subst = "";
			this.AccountCode = 0;
			this.Dependents = 0;
			this.FlatTaxRate = 0;
			this.IsUsingFlatTaxRate = false;
			this.HireDate = null;
			this.Exemptions = 0;
			this.SubAccountCode = 0;
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
			this.Allowances = 0;
		}

		public PersonnelStateJsonModel(PersonnelState personnelstate) : this()
		{
			// A null entity yields an object holding only the defaults above rather than throwing.
			if (personnelstate != null)
			{
				this.SeqNum = personnelstate.SeqNum;
				this.PersonnelSeqNum = personnelstate.PerSeqNum;
				this.State_Subst = personnelstate.State_Subst;
				this.AccountCode = personnelstate.Act;
				this.Dependents = personnelstate.Depend;
				this.FlatTaxRate = personnelstate.Rate;
				// Only Method 0 counts as flat rate; every other value, for example 1 or 2,
				// becomes false.
				this.IsUsingFlatTaxRate = personnelstate.Method == 0;
				this.HireDate = personnelstate.HireDate;
				this.Exemptions = personnelstate.Exempt;
				this.SubAccountCode = personnelstate.Sub;
				this.InsertedBy = personnelstate.InsertedBy;
				this.InsertedDateTime = personnelstate.InsertedDateTime;
				this.LastChangedBy = personnelstate.LastChangedBy;
				this.LastChangedDateTime = personnelstate.LastChangedDateTime;
				this.Allowances = personnelstate.Allowances;
			}
		}

		#region Properties
		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public int PersonnelSeqNum { get; set; }

		[JsonProperty]
		public string State_Subst { get; set; }

		[JsonProperty]
		public int AccountCode { get; set; }

		[JsonProperty]
		public int Dependents { get; set; }

		[JsonProperty]
		public double FlatTaxRate { get; set; }

		[JsonProperty]
		public bool IsUsingFlatTaxRate { get; set; }

		/// <summary>
		/// Read and written by ZenlavoDateConverter instead of Json.NET's default handling.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date HireDate { get; set; }

		[JsonProperty]
		public byte Exemptions { get; set; }

		[JsonProperty]
		public byte SubAccountCode { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		[JsonProperty]
		public int Allowances { get; set; }
		#endregion

		#region Functions
		public PersonnelState GenerateModel()
		{
			// Starting from the stored record keeps any entity fields this class does not map;
			// when none exists for SeqNum, a blank entity is filled instead.
			PersonnelState state = PersonnelState.Get(this.SeqNum);
			if (state == null) state = new PersonnelState();
			state.SeqNum = this.SeqNum;
			state.PerSeqNum = this.PersonnelSeqNum;
			state.State_Subst = this.State_Subst;
			state.Act = this.AccountCode;
			state.Depend = this.Dependents;
			state.Rate = this.FlatTaxRate;
			// Reverse of the constructor's test, so a stored Method of 2, read in as false, comes
			// back as 1.
			state.Method = (byte)(this.IsUsingFlatTaxRate ? 0 : 1);
			state.HireDate = this.HireDate;
			state.Exempt = this.Exemptions;
			state.Sub = this.SubAccountCode;
			// Audit fields are copied as they arrive in the JSON; this method does not stamp them
			// itself.
			state.InsertedBy = this.InsertedBy;
			state.InsertedDateTime = this.InsertedDateTime;
			state.LastChangedBy = this.LastChangedBy;
			state.LastChangedDateTime = this.LastChangedDateTime;
			state.Allowances = this.Allowances;
			return state;
		}

		public override string ToString() => "PersonnelStateJsonModel"; 

		/// <summary>
		/// Two instances are equal when their SeqNum matches, whatever the other fields hold, so
		/// unsaved records that all carry 0 count as duplicates in sets and dictionary keys.
		/// </summary>
		public override bool Equals(object obj) =>
			obj != null && obj is PersonnelStateJsonModel && ((PersonnelStateJsonModel)obj).SeqNum == this.SeqNum;

		public override int GetHashCode() => this.SeqNum.GetHashCode();

		/// <summary>
		/// A null list gives an empty list, and a null element becomes a default-only model through
		/// the constructor's null check.
		/// </summary>
		public static List<PersonnelStateJsonModel> ToJsonModel(List<PersonnelState> models)
		{
			var jsonModels = new List<PersonnelStateJsonModel>();
			if (models != null)
			{
				foreach (var model in models)
				{
					jsonModels.Add(new PersonnelStateJsonModel(model));
				}
			}
			return jsonModels;
		}
		#endregion
	}
}
