/*
 * Copies PriceEc records into a JSON-serializable shape for Newtonsoft.Json and back, renaming
 * AcctNum to AccountNumber and keeping the other field names as they are. The constructor reads an
 * entity, and GenerateModel writes onto the stored record with the same SeqNum or onto a new one.
 * ToJsonModel handles lists, and equality uses SeqNum only.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class PriceEcJsonModel
	{
		/// <summary>
		/// Defaults here remain for properties the incoming JSON leaves out; strings start empty.
		/// </summary>
		[JsonConstructor]
		private PriceEcJsonModel()
		{
			this.PriceListSeqNum = 0;
			this.SenderID = "";
			this.AccountNumber = "";
			this.Xtra = "";
			this.SeqNum = 0;
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
		}

		public PriceEcJsonModel(PriceEc priceec) : this()
		{
			// A null entity produces a default-only instance.
			if (priceec != null)
			{
				this.PriceListSeqNum = priceec.PriceListSeqNum;
				this.SenderID = priceec.SenderID;
				this.AccountNumber = priceec.AcctNum;
				this.Xtra = priceec.Xtra;
				this.SeqNum = priceec.SeqNum;
				this.InsertedBy = priceec.InsertedBy;
				this.InsertedDateTime = priceec.InsertedDateTime;
				this.LastChangedBy = priceec.LastChangedBy;
				this.LastChangedDateTime = priceec.LastChangedDateTime;
			}
		}

		#region Properties
		[JsonProperty]
		public int PriceListSeqNum { get; set; }

		[JsonProperty]
		public string SenderID { get; set; }

		[JsonProperty]
		public string AccountNumber { get; set; }

		[JsonProperty]
		public string Xtra { get; set; }

		[JsonProperty]
		public int SeqNum { get; set; }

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
		public PriceEc GenerateModel()
		{
			// Reusing the stored record preserves any entity fields outside this mapping;
			// otherwise a new entity is filled.
			PriceEc priceec = PriceEc.Get(this.SeqNum);
			if (priceec == null) priceec = new PriceEc();
			priceec.PriceListSeqNum = this.PriceListSeqNum;
			priceec.SenderID = this.SenderID;
			priceec.AcctNum = this.AccountNumber;
			priceec.Xtra = this.Xtra;
			priceec.SeqNum = this.SeqNum;
			priceec.InsertedBy = this.InsertedBy;
			priceec.InsertedDateTime = this.InsertedDateTime;
			priceec.LastChangedBy = this.LastChangedBy;
			priceec.LastChangedDateTime = this.LastChangedDateTime;
			return priceec;
		}

		/// <summary>
		/// Returns a fixed name, not field values, so logging an instance shows no record data.
		/// </summary>
		public override string ToString() => "PriceEcJsonModel";

		/// <summary>
		/// Only SeqNum decides equality, matching GetHashCode below; unsaved records at 0 all
		/// compare equal.
		/// </summary>
		public override bool Equals(object obj) =>
			obj != null && obj is PriceEcJsonModel && ((PriceEcJsonModel)obj).SeqNum == this.SeqNum;

		public override int GetHashCode() => this.SeqNum.GetHashCode();

		/// <summary>
		/// Null gives an empty list rather than null, and each element goes through the
		/// constructor.
		/// </summary>
		public static List<PriceEcJsonModel> ToJsonModel(List<PriceEc> models)
		{
			var jsonModels = new List<PriceEcJsonModel>();
			if (models != null)
			{
				foreach (var model in models)
				{
					jsonModels.Add(new PriceEcJsonModel(model));
				}
			}
			return jsonModels;
		}
		#endregion
	}
}
