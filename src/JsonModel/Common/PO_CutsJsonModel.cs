/*
 * Moves PO_Cuts records between the domain type and JSON using Json.NET. The public constructor
 * and GenerateModel copy the same eleven fields in opposite directions, ToJsonModel converts
 * lists, and SeqNum alone decides equality and hashing.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common {
	/// <summary>
	/// The PO_Cuts Json-serialize target model class.
	/// 
	/// </summary>
	[JsonObject]
	public class PO_CutsJsonModel {

		/// <summary>
		/// Json.NET runs this first and then sets only the properties present in the JSON, so Width
		/// and Length stay 0 and Comments and Xtra stay empty when absent.
		/// </summary>
		[JsonConstructor]
		private PO_CutsJsonModel() {
			SeqNum = 0;
			PoNum = "";
			PoLine = 0;
			Width = 0;
			Length = 0;
			Comments = "";
			Xtra = "";
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		public PO_CutsJsonModel(Zenlavo.Model.Common.PO_Cuts po_cuts) : this() {
			if (po_cuts != null) {
				this.SeqNum = po_cuts.SeqNum;
				this.PoNum = po_cuts.PoNum;
				this.PoLine = po_cuts.PoLine;
				this.Width = po_cuts.Width;
				this.Length = po_cuts.Length;
				this.Comments = po_cuts.Comments;
				this.Xtra = po_cuts.Xtra;
				this.InsertedBy = po_cuts.InsertedBy;
				this.InsertedDateTime = po_cuts.InsertedDateTime;
				this.LastChangedBy = po_cuts.LastChangedBy;
				this.LastChangedDateTime = po_cuts.LastChangedDateTime;
			}
		}

		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public string PoNum { get; set; }

		[JsonProperty]
		public int PoLine { get; set; }

		/// <summary>
		/// Width and Length are doubles copied unchanged in both directions; no rounding or unit
		/// handling happens here.
		/// </summary>
		[JsonProperty]
		public double Width { get; set; }

		[JsonProperty]
		public double Length { get; set; }

		[JsonProperty]
		public string Comments { get; set; }

		[JsonProperty]
		public string Xtra { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// When Get finds a record for SeqNum it is updated in place and returned; otherwise a new
		/// PO_Cuts receives the values. An empty JSON object leaves SeqNum at 0, so the lookup is
		/// made with 0.
		/// </summary>
		public Zenlavo.Model.Common.PO_Cuts GenerateModel() {
			Zenlavo.Model.Common.PO_Cuts model = Zenlavo.Model.Common.PO_Cuts.Get(this.SeqNum);
			if (model == null) {
				model = new Zenlavo.Model.Common.PO_Cuts();
			}

			model.SeqNum = this.SeqNum;
			model.PoNum = this.PoNum;
			model.PoLine = this.PoLine;
			model.Width = this.Width;
			model.Length = this.Length;
			model.Comments = this.Comments;
			model.Xtra = this.Xtra;
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;
			return model;
		}

		public override string ToString() {
			return "PO_CutsJsonModel";
		}

		/// <summary>
		/// Everything but SeqNum is ignored, so two cuts with different PoNum and PoLine but the
		/// same SeqNum are equal.
		/// </summary>
		public override bool Equals(Object obj) {
			return (obj != null && obj is PO_CutsJsonModel)
				&& ((PO_CutsJsonModel)obj).SeqNum == this.SeqNum;
		}

		public override int GetHashCode() {
			return this.SeqNum.GetHashCode();
		}

		/// <summary>
		/// A null list gives an empty list; each element, null or not, yields exactly one entry.
		/// </summary>
		public static List<PO_CutsJsonModel> ToJsonModel(List<PO_Cuts> models) {
			List<PO_CutsJsonModel> jsonModels = new List<PO_CutsJsonModel>();
			if (models != null) {
				foreach (PO_Cuts model in models) {
					jsonModels.Add(new PO_CutsJsonModel(model));
				}
			}
			return jsonModels;
		}
	}
}
