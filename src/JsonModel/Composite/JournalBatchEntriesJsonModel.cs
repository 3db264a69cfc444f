/*
 * Copies a single journal batch line between JournalBatchEntries and a JSON shape, field for field
 * in both directions. The line holds its group, account, sub-account, debit and credit amounts,
 * description, comment and store.
 */
using Zenlavo.Model.Composite;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Types;
using Newtonsoft.Json;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Common;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.Composite {
	[JsonObject]
	public class JournalBatchEntriesJsonModel {
		[JsonProperty]
		public short GroupNumber { get; set; }
		[JsonProperty]
		public string AccountCode { get; set; }
		[JsonProperty]
		public short SubAccount { get; set; }
		/// <summary>
		/// Under the class's JsonObject attribute, public properties are serialized even without
		/// JsonProperty, so Debit is still read and written.
		/// </summary>
		public double Debit { get; set; }
		[JsonProperty]
		public double Credit { get; set; }
		[JsonProperty]
		public string Description { get; set; }
		[JsonProperty]
		public string Comment { get; set; }
		[JsonProperty]
		public int Store { get; set; }

		[JsonConstructor]
		public JournalBatchEntriesJsonModel() {
			// This public parameterless constructor serves Json.NET and callers alike. Values
			// absent from the JSON therefore come out as zero amounts and empty strings.
			GroupNumber = 0;
			AccountCode = "";
			SubAccount = 0;
			Debit = 0.0;
			Credit = 0.0;
			Description = "";
			Comment = "";
			Store = 0;
		}
		public JournalBatchEntriesJsonModel(JournalBatchEntries journalBatchEntries)
			: this() {
			// A null source leaves the zero and empty defaults in place.
			if (journalBatchEntries != null) {
				GroupNumber = journalBatchEntries.GroupNumber;
				AccountCode = journalBatchEntries.AccountCode;
				SubAccount = journalBatchEntries.SubAccount;
				Debit = journalBatchEntries.Debit;
				Credit = journalBatchEntries.Credit;
				Description = journalBatchEntries.Description;
				Comment = journalBatchEntries.Comment;
				Store = journalBatchEntries.Store;
			}
		}

		public JournalBatchEntries GenerateModel() {
			return new JournalBatchEntries() {
				GroupNumber = this.GroupNumber,
				AccountCode = this.AccountCode,
				SubAccount = this.SubAccount,
				Debit = this.Debit,
				Credit = this.Credit,
				Description = this.Description,
				Comment = this.Comment,
				Store = this.Store
			};
		}
	}
}
