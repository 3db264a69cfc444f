/*
 * Converts one general ledger heading, with its list of accounts, to and from JSON. The public
 * constructor copies the heading's fields and wraps each GeneralLedgerAccountComposite in a
 * GeneralLedgerAccountCompositeJsonModel. GenerateModel reverses this and takes the owning
 * configuration so that each rebuilt account can point back to it. Equality and hashing use SeqNum
 * alone.
 */
using System;
using System.Collections.Generic;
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
	public class GeneralLedgerHeadCompositeJsonModel {

		[JsonConstructor]
		private GeneralLedgerHeadCompositeJsonModel() {
			SeqNum = 0;
			GLConfigFileSeqNum = 0;
			Heading = "";
			Type = "";
			Priority = 0;
			ShowDetail = false;
			FlagForDelete = false;
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
			// The account list starts empty here. JSON that sets it explicitly to null still
			// leaves it null, and GenerateModel treats that case as empty.
			GeneralLedgerAccounts = new List<GeneralLedgerAccountCompositeJsonModel>();
		}

		/// <summary>
		/// Model construction
		/// </summary>
		/// <param name="glhead">Model source</param>
		public GeneralLedgerHeadCompositeJsonModel(GeneralLedgerHeadComposite glhead)
			: this() {
			if (glhead != null) {
				SeqNum = glhead.SeqNum;
				GLConfigFileSeqNum = glhead.GLConfigFileSeqNum;
				Heading = glhead.Heading;
				Type = glhead.Type;
				Priority = glhead.Priority;
				ShowDetail = glhead.ShowDetail;
				FlagForDelete = glhead.FlagForDelete;
				InsertedBy = glhead.InsertedBy;
				InsertedDateTime = glhead.InsertedDateTime;
				LastChangedBy = glhead.LastChangedBy;
				LastChangedDateTime = glhead.LastChangedDateTime;
				GeneralLedgerAccounts = new List<GeneralLedgerAccountCompositeJsonModel>();
				// The source's account list must be non-null, since it is enumerated without a
				// check.
				foreach (GeneralLedgerAccountComposite glact in glhead.GeneralLedgerAccounts) {
					GeneralLedgerAccountCompositeJsonModel glactJsonModel = new GeneralLedgerAccountCompositeJsonModel(glact);
					this.GeneralLedgerAccounts.Add(glactJsonModel);
				}
			}
		}

		[JsonProperty]
		public Int32 SeqNum { get; set; }
		[JsonProperty]
		public Int32 GLConfigFileSeqNum { get; set; }
		[JsonProperty]
		public String Heading { get; set; }
		[JsonProperty]
		public String Type { get; set; }
		[JsonProperty]
		public Int32 Priority { get; set; }
		[JsonProperty]
		public Boolean ShowDetail { get; set; }
		[JsonProperty]
		public String InsertedBy { get; set; }
		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }
		[JsonProperty]
		public String LastChangedBy { get; set; }
		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }
		[JsonProperty]
		public List<GeneralLedgerAccountCompositeJsonModel> GeneralLedgerAccounts { get; set; }
		[JsonProperty]
		public Boolean FlagForDelete { get; set; }

		/// <summary>
		/// Generates the model.
		/// </summary>
		/// <returns>The generated model</returns>		
		public GeneralLedgerHeadComposite GenerateModel(GeneralLedgerConfigurationComposite grandParent) {
			// grandParent is not stored on the heading itself. It is attached only to each
			// account, and the caller sets the heading's parent afterwards.
			GeneralLedgerHeadComposite glhead = new GeneralLedgerHeadComposite();
			try {
				glhead.SeqNum = SeqNum;
				glhead.GLConfigFileSeqNum = GLConfigFileSeqNum;
				glhead.Heading = Heading;
				glhead.Type = Type;
				glhead.Priority = Priority;
				glhead.ShowDetail = ShowDetail;
				glhead.FlagForDelete = FlagForDelete;

				List<GeneralLedgerAccountComposite> glaccts = new List<GeneralLedgerAccountComposite>();
				// A null GeneralLedgerAccounts list is treated as empty and null entries are skipped.
				foreach (GeneralLedgerAccountCompositeJsonModel act in this.GeneralLedgerAccounts ?? new List<GeneralLedgerAccountCompositeJsonModel>()) {
					if (act == null) continue;
					GeneralLedgerAccountComposite glact = act.GenerateModel();
					// Each account links straight to the configuration, skipping the heading, so
					// the link exists before the caller attaches this heading to its
					// configuration.
					glact._grandParent = grandParent;
					glaccts.Add(glact);
				}
				// AddRange needs the new heading to expose a non-null account list. If it does
				// not, the throw is caught below.
				glhead.GeneralLedgerAccounts.AddRange(glaccts);
			} catch (Exception) {
				// On any exception an empty heading replaces the partly built one, so the caller
				// gets default fields and no accounts rather than an exception. For example, three
				// accounts already converted are dropped along with the heading's copied fields.
				glhead = new GeneralLedgerHeadComposite();
			}
			return glhead;
		}


		/// <summary>
		/// To string.
		/// </summary>
		public override string ToString() {
			return "GeneralLedgerHeadCompositeJsonModel";
		}

		/// <summary>
		/// Equals the specified obj.
		/// </summary>
		/// <param name="obj">Object.</param>
		public override bool Equals(object obj) {
			return (obj != null && obj is GeneralLedgerHeadCompositeJsonModel &&
				((GeneralLedgerHeadCompositeJsonModel)obj).SeqNum == this.SeqNum);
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
