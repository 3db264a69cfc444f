using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common {
	/// <summary>
	/// JSON Model which represents the Database ACA Table
	/// </summary>
	[Newtonsoft.Json.JsonObject]
	public class ACA1095_C_DepJsonModel {

		/// <summary>
		/// Initializes all values to their defaults; used for JSON converting
		/// </summary>
		[Newtonsoft.Json.JsonConstructor]
		private ACA1095_C_DepJsonModel() {
			// Deserialization starts from these defaults: empty strings for text, zero for the two
			// sequence numbers, false for each month and null for the timestamps.
			SeqNum = 0; PerSeqNum = 0;
			FirstName = ""; LastName = ""; SSN = ""; DOB = "";
			All12Months = false; January = false; February = false; March = false; April = false; May = false; June = false;
			July = false; August = false; September = false; October = false; November = false; December = false;
			InsertedBy = ""; InsertedDateTime = null; LastChangedBy = ""; LastChangedDateTime = null;
		}

		/// <summary>
		/// Given an ACA1095_C_Dep entity, converts to the JSON Object
		/// </summary>
		/// <param name="aca1095_c_dep"></param>
		public ACA1095_C_DepJsonModel(ACA1095_C_Dep aca1095_c_dep) : this() {
			// A null dependent leaves the model at its defaults instead of throwing.
			if (aca1095_c_dep != null) {
				SeqNum = aca1095_c_dep.SeqNum; PerSeqNum = aca1095_c_dep.PerSeqNum;
				// The entity's SS_Number is carried under the JSON name SSN; GenerateModel maps it
				// back, so both places must change together if either name changes.
				FirstName = aca1095_c_dep.FirstName; LastName = aca1095_c_dep.LastName; SSN = aca1095_c_dep.SS_Number; DOB = aca1095_c_dep.DOB;
				All12Months = aca1095_c_dep.All12Months; January = aca1095_c_dep.January; February = aca1095_c_dep.February; March = aca1095_c_dep.March; April = aca1095_c_dep.April; May = aca1095_c_dep.May; June = aca1095_c_dep.June;
				July = aca1095_c_dep.July; August = aca1095_c_dep.August; September = aca1095_c_dep.September; October = aca1095_c_dep.October; November = aca1095_c_dep.November; December = aca1095_c_dep.December;
				InsertedBy = aca1095_c_dep.InsertedBy; InsertedDateTime = aca1095_c_dep.InsertedDateTime;
				LastChangedBy = aca1095_c_dep.LastChangedBy; LastChangedDateTime = aca1095_c_dep.LastChangedDateTime;
			}
		}

		/// <summary>
		/// <see cref="ACA1095_C_Dep.SeqNum"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public int SeqNum { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C_Dep.PerSeqNum"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public int PerSeqNum { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C_Dep.FirstName"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string FirstName { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C_Dep.LastName"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string LastName { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C_Dep.SS_Number"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string SSN { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C_Dep.DOB"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string DOB { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C_Dep.All12Months"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public bool All12Months { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C_Dep.January"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public bool January { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C_Dep.February"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public bool February { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C_Dep.March"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public bool March { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C_Dep.April"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public bool April { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C_Dep.May"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public bool May { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C_Dep.June"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public bool June { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C_Dep.July"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public bool July { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C_Dep.August"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public bool August { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C_Dep.September"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public bool September { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C_Dep.October"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public bool October { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C_Dep.November"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public bool November { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C_Dep.December"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public bool December { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C_Dep.InsertedBy"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string InsertedBy { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C_Dep.InsertedDateTime"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C_Dep.LastChangedBy"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string LastChangedBy { get; set; }

		/// <summary>
		/// <see cref="ACA1095_C_Dep.LastChangedDateTime"/>
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// Creates an entity from this data
		/// </summary>
		/// <returns></returns>
		public ACA1095_C_Dep GenerateModel() {
			// The existing dependent is looked up by SeqNum alone and overwritten, or a new one is
			// created when none is found; PerSeqNum plays no part in the lookup.
			var model = ACA1095_C_Dep.Get(SeqNum) ?? new ACA1095_C_Dep();

			// Every field is written back, so one left out of the incoming JSON clears the stored
			// value.
			model.SeqNum = SeqNum; model.PerSeqNum = PerSeqNum;
			model.FirstName = FirstName; model.LastName = LastName; model.SS_Number = SSN; model.DOB = DOB;
			model.All12Months = All12Months; model.January = January; model.February = February; model.March = March; model.April = April; model.May = May; model.June = June;
			model.July = July; model.August = August; model.September = September; model.October = October; model.November = November; model.December = December;
			model.InsertedBy = InsertedBy; model.InsertedDateTime = InsertedDateTime;
			model.LastChangedBy = LastChangedBy; model.LastChangedDateTime = LastChangedDateTime;

			return model;
		}

		/// <summary>
		/// Creates a "ACA1095_C_DepJsonModel" description
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			return "ACA1095_C_DepJsonModel";
		}

		/// <summary>
		/// Test for Equals
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj) {
			// Equality rests on SeqNum alone, matching the key GenerateModel uses for its lookup.
			return (obj != null) && (obj is ACA1095_C_DepJsonModel) && ((ACA1095_C_DepJsonModel)obj).SeqNum == this.SeqNum;
		}

		/// <summary>
		/// Returns a hash code
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode() {
			// Hashes on the same key as Equals; keep the two in step.
			return this.SeqNum.GetHashCode();
		}


		/// <summary>
		/// Converts a list of data models into their JSON equivalent
		/// </summary>
		/// <param name="models"></param>
		/// <returns></returns>
		public static List<ACA1095_C_DepJsonModel> ToJsonModel(List<ACA1095_C_Dep> models) {
			// A null input gives an empty list, and a null item gives a model left at its
			// defaults, so the output count always equals the input count.
			var jsonModels = new List<ACA1095_C_DepJsonModel>();

			if (models != null) {
				foreach (var model in models) {
					jsonModels.Add(new ACA1095_C_DepJsonModel(model));
				}
			}

			return jsonModels;
		}
	}
}
