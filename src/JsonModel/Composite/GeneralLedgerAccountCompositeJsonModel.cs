/*
 * Carries one general ledger account row to and from JSON. It copies sequence numbers, account
 * code, delete flag and audit fields from a GeneralLedgerAccountComposite, and GenerateModel
 * builds a new composite from them. Equality and hashing use SeqNum alone.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Composite {
	[JsonObject]
	public class GeneralLedgerAccountCompositeJsonModel {

		[JsonConstructor]
		private GeneralLedgerAccountCompositeJsonModel() {
			// Json.NET builds instances through this constructor, so these values remain for any
			// property missing from the JSON. The public constructor also starts from them when it
			// is given null.
			SeqNum = 0;
			GLHeaderSeqNum = 0;
			GLConfigSeqNum = 0;
			AccountCode = "";
			FlagForDelete = false;
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		/// <summary>
		/// Model construction
		/// </summary>
		/// <param name="glhact">Model source</param>
		public GeneralLedgerAccountCompositeJsonModel(GeneralLedgerAccountComposite glhact)
			: this() {
			if (glhact != null) {
				SeqNum = glhact.SeqNum;
				GLHeaderSeqNum = glhact.GLHeaderSeqNum;
				GLConfigSeqNum = glhact.GLConfigSeqNum;
				AccountCode = glhact.AccountCode;
				InsertedBy = glhact.InsertedBy;
				InsertedDateTime = glhact.InsertedDateTime;
				LastChangedBy = glhact.LastChangedBy;
				LastChangedDateTime = glhact.LastChangedDateTime;
				FlagForDelete = glhact.FlagForDelete;
			}
		}

		[JsonProperty]
		public Int32 SeqNum { get; set; }
		[JsonProperty]
		public Int32 GLHeaderSeqNum { get; set; }
		[JsonProperty]
		public Int32 GLConfigSeqNum { get; set; }
		[JsonProperty]
		public String AccountCode { get; set; }
		[JsonProperty]
		public String InsertedBy { get; set; }
		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }
		[JsonProperty]
		public String LastChangedBy { get; set; }
		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }
		[JsonProperty]
		public Boolean FlagForDelete { get; set; }

		/// <summary>
		/// Generates the model.
		/// </summary>
		/// <returns>The generated model</returns>		
		public GeneralLedgerAccountComposite GenerateModel() {
			// A new composite is created on every call. Only the sequence numbers, account code
			// and delete flag are copied into it; InsertedBy, InsertedDateTime, LastChangedBy and
			// LastChangedDateTime are not. If any assignment throws, the partly filled object is
			// replaced by a fresh one and the exception does not reach the caller.
			GeneralLedgerAccountComposite glhact = new GeneralLedgerAccountComposite();
			try {
				glhact.SeqNum = SeqNum;
				glhact.GLHeaderSeqNum = GLHeaderSeqNum;
				glhact.GLConfigSeqNum = GLConfigSeqNum;
				glhact.AccountCode = AccountCode;
				glhact.FlagForDelete = FlagForDelete;
			} catch (Exception) {
				glhact = new GeneralLedgerAccountComposite();
			}
			return glhact;
		}


		/// <summary>
		/// To string.
		/// </summary>
		public override string ToString() {
			return "GeneralLedgerAccountCompositeJsonModel";
		}

		/// <summary>
		/// Equals the specified obj.
		/// </summary>
		/// <param name="obj">Object.</param>
		public override bool Equals(object obj) {
			// Two models with the same SeqNum are equal whatever their other fields hold. For
			// example, two rows that both carry SeqNum 0 compare equal and share a hash.
			return (obj != null && obj is GeneralLedgerAccountCompositeJsonModel &&
				((GeneralLedgerAccountCompositeJsonModel)obj).SeqNum == this.SeqNum);
		}

		/// <summary>
		/// Gets the hash code.
		/// </summary>
		/// <returns>The hash code.</returns>
		public override int GetHashCode() {
			return this.SeqNum.GetHashCode();
		}
	}
}
