/*
 * Carries a PDF history record between the domain PDFHistory type and JSON through Json.NET. The
 * public constructor copies a domain object into this shape, GenerateModel copies the values back
 * onto a stored or new domain object, and ToJsonModel converts whole lists. Json.NET builds
 * instances through the private constructor and then sets the properties, so any property absent
 * from the JSON keeps its default. Equals and GetHashCode use SeqNum alone.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common {
	/// <summary>
	/// The PDFHistory Json-serialize target model class.
	/// 
	/// </summary>
	[JsonObject]
	public class PDFHistoryJsonModel {

		/// <summary>
		/// Json.NET calls this before it sets properties, so strings start empty, numbers at zero,
		/// and the date, time and audit timestamps at null; a document holding only SeqNum still
		/// yields non-null strings.
		/// </summary>
		[JsonConstructor]
		private PDFHistoryJsonModel() {
			PDF = null;
			SeqNum = 0;
			DateCreated = null;
			TimeCreated = null;
			CreatedByUser = "";
			CreatedByMachine = "";
			SourceTable = 0;
			SourceID = 0;
			Description = "";
			Details = "";
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		public PDFHistoryJsonModel(Zenlavo.Model.Common.PDFHistory pdfhistory) : this() {
			// A null source keeps every default from the private constructor, giving an object
			// with SeqNum 0.
			if (pdfhistory != null) {
				this.PDF = pdfhistory.PDF;
				this.SeqNum = pdfhistory.SeqNum;
				this.DateCreated = pdfhistory.DateCreated;
				this.TimeCreated = pdfhistory.TimeCreated;
				this.CreatedByUser = pdfhistory.CreatedByUser;
				this.CreatedByMachine = pdfhistory.CreatedByMachine;
				this.SourceTable = pdfhistory.SourceTable;
				this.SourceID = pdfhistory.SourceID;
				this.Description = pdfhistory.Description;
				this.Details = pdfhistory.Details;
				this.InsertedBy = pdfhistory.InsertedBy;
				this.InsertedDateTime = pdfhistory.InsertedDateTime;
				this.LastChangedBy = pdfhistory.LastChangedBy;
				this.LastChangedDateTime = pdfhistory.LastChangedDateTime;
			}
		}

		[JsonProperty]
		public string PDF { get; set; }

		[JsonProperty]
		public int SeqNum { get; set; }

		/// <summary>
		/// Date and time are kept as separate Zenlavo types. Each goes through its own converter,
		/// so both must stay paired with their converter attributes.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date DateCreated { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoTimeConverter))]
		public Zenlavo.Model.Types.Time TimeCreated { get; set; }

		[JsonProperty]
		public string CreatedByUser { get; set; }

		[JsonProperty]
		public string CreatedByMachine { get; set; }

		/// <summary>
		/// A byte, so this property only holds values from 0 to 255.
		/// </summary>
		[JsonProperty]
		public byte SourceTable { get; set; }

		[JsonProperty]
		public int SourceID { get; set; }

		[JsonProperty]
		public string Description { get; set; }

		[JsonProperty]
		public string Details { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// Fetches the record for SeqNum and overwrites all fourteen fields on it, SeqNum included;
		/// when Get returns null a new PDFHistory takes the values. A found instance is changed in
		/// place, so its earlier audit values are replaced by whatever the JSON held.
		/// </summary>
		public Zenlavo.Model.Common.PDFHistory GenerateModel() {
			Zenlavo.Model.Common.PDFHistory model = Zenlavo.Model.Common.PDFHistory.Get(this.SeqNum);
			if (model == null) {
				model = new Zenlavo.Model.Common.PDFHistory();
			}

			model.PDF = this.PDF;
			model.SeqNum = this.SeqNum;
			model.DateCreated = this.DateCreated;
			model.TimeCreated = this.TimeCreated;
			model.CreatedByUser = this.CreatedByUser;
			model.CreatedByMachine = this.CreatedByMachine;
			model.SourceTable = this.SourceTable;
			model.SourceID = this.SourceID;
			model.Description = this.Description;
			model.Details = this.Details;
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;
			return model;
		}

		public override string ToString() {
			return "PDFHistoryJsonModel";
		}

		/// <summary>
		/// Only SeqNum is compared, so two objects built from null sources both have SeqNum 0 and
		/// are equal even if their other fields later differ.
		/// </summary>
		public override bool Equals(Object obj) {
			return (obj != null && obj is PDFHistoryJsonModel)
				&& ((PDFHistoryJsonModel)obj).SeqNum == this.SeqNum;
		}

		public override int GetHashCode() {
			return this.SeqNum.GetHashCode();
		}

		/// <summary>
		/// A null list gives an empty list, and a null element gives a default-valued entry rather
		/// than being skipped.
		/// </summary>
		public static List<PDFHistoryJsonModel> ToJsonModel(List<PDFHistory> models) {
			List<PDFHistoryJsonModel> jsonModels = new List<PDFHistoryJsonModel>();
			if (models != null) {
				foreach (PDFHistory model in models) {
					jsonModels.Add(new PDFHistoryJsonModel(model));
				}
			}
			return jsonModels;
		}
	}
}
