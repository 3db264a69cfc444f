/*
 * Converts PreAuth records to and from a JSON shape for Newtonsoft.Json, translating the entity's
 * integer DocType into the CreditCardDocumentType enum and back. The constructor copies an
 * entity's fields in, and GenerateModel writes them onto the stored record found by SeqNum or onto
 * a new one. ToJsonModel converts a list through the same constructor. Two instances are equal
 * when their SeqNum matches.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class PreAuthJsonModel
	{
		/// <summary>
		/// Json.NET builds instances here, so any property missing from the JSON keeps these
		/// defaults, with DocTypeFlag at Unknown.
		/// </summary>
		[JsonConstructor]
		private PreAuthJsonModel()
		{
			this.SeqNum = 0;
			this.CustSeqNum = 0;
			this.DocTypeFlag = CreditCardDocumentType.Unknown;
			this.DocSeqNum = 0;
			this.RetRef = "";
			this.Amount = 0;
			this.PreAuthUsed = false;
			this.ExpireDateTime = null;
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
			this.Token = "";
			this.ObvitecExpireDateTime = null;
		}

		public PreAuthJsonModel(PreAuth preauth) : this()
		{
			// A null entity leaves the defaults above in place.
			if (preauth != null)
			{
				this.SeqNum = preauth.SeqNum;
				// A plain cast: an integer with no matching enum member still passes through
				// unchanged as that number.
				this.DocTypeFlag = (CreditCardDocumentType)preauth.DocType;
				this.DocSeqNum = preauth.DocSeqNum;
				this.RetRef = preauth.RetRef;
				this.Amount = preauth.Amount;
				this.PreAuthUsed = preauth.PreAuthUsed;
				this.ExpireDateTime = preauth.ExpireDateTime;
				this.InsertedBy = preauth.InsertedBy;
				this.InsertedDateTime = preauth.InsertedDateTime;
				this.LastChangedBy = preauth.LastChangedBy;
				this.LastChangedDateTime = preauth.LastChangedDateTime;
				this.Token = preauth.Token;
				this.ObvitecExpireDateTime = preauth.ObvitecExpireDateTime;
			}
		}

		#region Properties
		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public int CustSeqNum { get; set; }

		/// <summary>
		/// ZenlavoEnumConverter receives Unknown as an argument, the same value the parameterless
		/// constructor assigns.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), CreditCardDocumentType.Unknown)]
		public CreditCardDocumentType DocTypeFlag { get; set; }

		[JsonProperty]
		public int DocSeqNum { get; set; }

		[JsonProperty]
		public string RetRef { get; set; }

		[JsonProperty]
		public double Amount { get; set; }

		[JsonProperty]
		public bool PreAuthUsed { get; set; }

		[JsonProperty]
		public DateTime? ExpireDateTime { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		[JsonProperty]
		public string Token { get; set; }

		[JsonProperty]
		public DateTime? ObvitecExpireDateTime { get; set; }
		#endregion

		#region Functions
		public PreAuth GenerateModel()
		{
			// Fetching the existing record first keeps entity fields not mapped by this class; a
			// SeqNum with no record starts from a new entity.
			PreAuth preauth = PreAuth.Get(this.SeqNum);
			if (preauth == null) preauth = new PreAuth();
			preauth.SeqNum = this.SeqNum;
			// Casting back to int returns the enum's numeric value, so a DocType read in with no
			// defined member is written back unchanged.
			preauth.DocType = (int)this.DocTypeFlag;
			preauth.DocSeqNum = this.DocSeqNum;
			preauth.RetRef = this.RetRef;
			preauth.Amount = this.Amount;
			preauth.PreAuthUsed = this.PreAuthUsed;
			preauth.InsertedBy = this.InsertedBy;
			preauth.InsertedDateTime = this.InsertedDateTime;
			preauth.LastChangedBy = this.LastChangedBy;
			preauth.LastChangedDateTime = this.LastChangedDateTime;
			preauth.Token = this.Token;
			preauth.ObvitecExpireDateTime = this.ObvitecExpireDateTime;
			return preauth;
		}

		public override string ToString() => "PreAuthJsonModel";

		/// <summary>
		/// Equality and the hash below both use only SeqNum, keeping them consistent for hashed
		/// collections.
		/// </summary>
		public override bool Equals(object obj) =>
			obj != null && obj is PreAuthJsonModel && ((PreAuthJsonModel)obj).SeqNum == this.SeqNum;

		public override int GetHashCode() => this.SeqNum.GetHashCode();

		/// <summary>
		/// Returns an empty list for null input; each element, null ones included, goes through the
		/// constructor.
		/// </summary>
		public static List<PreAuthJsonModel> ToJsonModel(List<PreAuth> models)
		{
			var jsonModels = new List<PreAuthJsonModel>();
			if (models != null)
			{
				foreach (var model in models)
				{
					jsonModels.Add(new PreAuthJsonModel(model));
				}
			}
			return jsonModels;
		}
		#endregion
	}
}
