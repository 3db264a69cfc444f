/*
 * Maps a PNote record to and from its JSON form with Json.NET. The public constructor copies a
 * domain object in, GenerateModel copies the values back onto a stored or new PNote, and SeqNum
 * alone decides equality and hashing.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common {
	/// <summary>
	/// The PNote Json-serialize target model class.
	/// 
	/// </summary>
	[JsonObject]
	public class PNoteJsonModel {

		/// <summary>
		/// These values survive deserialization for any property the JSON omits: empty strings,
		/// zero numbers and null timestamps.
		/// </summary>
		[JsonConstructor]
		private PNoteJsonModel() {
			SSNumber = "";
			PerSeqNum = 0;
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
			SeqNum = 0;
		}

		public PNoteJsonModel(Zenlavo.Model.Common.PNote pnote) : this() {
			if (pnote != null) {
				this.SSNumber = pnote.SSNumber;
				this.PerSeqNum = pnote.PerSeqNum;
				this.InsertedBy = pnote.InsertedBy;
				this.InsertedDateTime = pnote.InsertedDateTime;
				this.LastChangedBy = pnote.LastChangedBy;
				this.LastChangedDateTime = pnote.LastChangedDateTime;
				this.SeqNum = pnote.SeqNum;
			}
		}

		[JsonProperty]
		public string SSNumber { get; set; }

		[JsonProperty]
		public int PerSeqNum { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		[JsonProperty]
		public int SeqNum { get; set; }

		/// <summary>
		/// Reuses the record Get returns for SeqNum, or a new PNote when it returns null, then
		/// overwrites all seven fields from this object so the result carries the JSON values.
		/// </summary>
		public Zenlavo.Model.Common.PNote GenerateModel() {
			Zenlavo.Model.Common.PNote model = Zenlavo.Model.Common.PNote.Get(this.SeqNum);
			if (model == null) {
				model = new Zenlavo.Model.Common.PNote();
			}

			model.SSNumber = this.SSNumber;
			model.PerSeqNum = this.PerSeqNum;
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;
			model.SeqNum = this.SeqNum;
			return model;
		}

		public override string ToString() {
			return "PNoteJsonModel";
		}

		/// <summary>
		/// Only SeqNum is compared, which keeps Equals consistent with GetHashCode below.
		/// </summary>
		public override bool Equals(Object obj) {
			return (obj != null && obj is PNoteJsonModel)
				&& ((PNoteJsonModel)obj).SeqNum == this.SeqNum;
		}

		public override int GetHashCode() {
			return this.SeqNum.GetHashCode();
		}

		/// <summary>
		/// Null input yields an empty list; a null element becomes a default entry with SeqNum 0.
		/// </summary>
		public static List<PNoteJsonModel> ToJsonModel(List<PNote> models) {
			List<PNoteJsonModel> jsonModels = new List<PNoteJsonModel>();
			if (models != null) {
				foreach (PNote model in models) {
					jsonModels.Add(new PNoteJsonModel(model));
				}
			}
			return jsonModels;
		}
	}
}
