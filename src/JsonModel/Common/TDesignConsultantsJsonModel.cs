/*
 * Converts design-consultant records between the domain TDesignConsultants type and a
 * JSON-serializable form, in both directions. The copy constructor and ToJsonModel go outward, and
 * GenerateModel comes back. Newtonsoft.Json builds instances through the private constructor, and
 * DesignConsultantID is the sole key for lookup and equality.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class TDesignConsultantsJsonModel
	{
		/// <summary>
		/// Sets defaults before deserialization fills in the keys present, so a missing string key
		/// reads as "" and a missing date as null.
		/// </summary>
		[JsonConstructor]
		private TDesignConsultantsJsonModel()
		{
			DesignConsultantID = 0;
			DesignConsultant = "";
			
            Unused = "";
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		public TDesignConsultantsJsonModel(Zenlavo.Model.Common.TDesignConsultants tdesignconsultants) : this()
		{
			// With a null source the defaults stand and DesignConsultantID is 0.
			if (tdesignconsultants != null)
			{
				DesignConsultantID = tdesignconsultants.DesignConsultantID;
				DesignConsultant = tdesignconsultants.DesignConsultant;
				
                Unused = tdesignconsultants.Unused;
				InsertedBy = tdesignconsultants.InsertedBy;
				InsertedDateTime = tdesignconsultants.InsertedDateTime;
				LastChangedBy = tdesignconsultants.LastChangedBy;
				LastChangedDateTime = tdesignconsultants.LastChangedDateTime;
			}
		}

		[JsonProperty]
		public int DesignConsultantID { get; set; }

		[JsonProperty]
		public string DesignConsultant { get; set; }

		[JsonProperty]
		public string Unused { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		#region Method

		/// <summary>
		/// Fetches the record for DesignConsultantID, or creates one if Get returns null, then
		/// copies all seven values over it. A key absent from the JSON writes its default; for
		/// example, Unused becomes "".
		/// </summary>
		public Zenlavo.Model.Common.TDesignConsultants GenerateModel()
		{
			var model = Zenlavo.Model.Common.TDesignConsultants.Get(DesignConsultantID);
			if (model == null)
			{
				model = new Zenlavo.Model.Common.TDesignConsultants();
			}

			model.DesignConsultantID = DesignConsultantID;
            model.DesignConsultant = DesignConsultant;
            model.Unused = Unused;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

			return model;
		}

		public override string ToString()
		{
			return "TDesignConsultantsJsonModel";
		}

		/// <summary>
		/// Compares DesignConsultantID only, matching GetHashCode.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is TDesignConsultantsJsonModel && obj != null)
			{
				var t = obj as TDesignConsultantsJsonModel;
				return t.DesignConsultantID == this.DesignConsultantID;
			}

			return false;
		}

		public override int GetHashCode()
		{
			return this.DesignConsultantID.GetHashCode();
		}

		/// <summary>
		/// A null list gives an empty list; null elements become default instances rather than
		/// being skipped.
		/// </summary>
		public static List<TDesignConsultantsJsonModel> ToJsonModel(List<Zenlavo.Model.Common.TDesignConsultants> models)
		{
			var listJsonModel = new List<TDesignConsultantsJsonModel>();
			if (models != null)
			{
				foreach (var model in models)
				{
					listJsonModel.Add(new TDesignConsultantsJsonModel(model));
				}
			}

			return listJsonModel;
		}

		#endregion
	}
}
