/*
 * Converts design-center records between the domain TDesignCenter type and a JSON-serializable
 * form. The copy constructor and ToJsonModel build instances from domain objects, and
 * GenerateModel writes a deserialized instance back onto one. Newtonsoft.Json creates instances
 * through the private constructor, which sets defaults first. DesignCenterID is the only key, used
 * for the lookup, Equals and GetHashCode.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class TDesignCenterJsonModel
	{
		/// <summary>
		/// Defaults survive for any key missing from the JSON: strings become "" rather than null,
		/// flags false and dates null. A key sent as JSON null still sets a string to null.
		/// </summary>
		[JsonConstructor]
		private TDesignCenterJsonModel()
		{
			DesignCenterID = 0;
			DesignCenter = "";
			Current = false;
			Count = false;
			OffsiteDC = false;
			OffsiteDCName = "";
			UnusedString = "";
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		public TDesignCenterJsonModel(Zenlavo.Model.Common.TDesignCenter tdesigncenter) : this()
		{
			// A null source keeps the defaults, giving DesignCenterID 0.
			if (tdesigncenter != null)
			{
				DesignCenterID = tdesigncenter.DesignCenterID;
				DesignCenter = tdesigncenter.DesignCenter;
				Current = tdesigncenter.Current;
				Count = tdesigncenter.Count;
				OffsiteDC = tdesigncenter.OffsiteDC;
				OffsiteDCName = tdesigncenter.OffsiteDCName;
				UnusedString = tdesigncenter.UnusedString;
				InsertedBy = tdesigncenter.InsertedBy;
				InsertedDateTime = tdesigncenter.InsertedDateTime;
				LastChangedBy = tdesigncenter.LastChangedBy;
				LastChangedDateTime = tdesigncenter.LastChangedDateTime;
			}
		}

		[JsonProperty]
		public int DesignCenterID { get; set; }

		[JsonProperty]
		public string DesignCenter { get; set; }

		[JsonProperty]
		public bool Current { get; set; }

		[JsonProperty]
		public bool Count { get; set; }

		[JsonProperty]
		public bool OffsiteDC { get; set; }

		[JsonProperty]
		public string OffsiteDCName { get; set; }

		[JsonProperty]
		public string UnusedString { get; set; }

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
		/// Returns the stored record for DesignCenterID, or a new one when Get returns null, with
		/// every field taken from this object, the Inserted and LastChanged fields included.
		/// Omitted JSON keys therefore overwrite stored data:
		/// {"DesignCenterID":5,"DesignCenter":"North"} sets record 5's Current to false and
		/// OffsiteDCName to "".
		/// </summary>
		public Zenlavo.Model.Common.TDesignCenter GenerateModel()
		{
			var model = Zenlavo.Model.Common.TDesignCenter.Get(DesignCenterID);
			if (model == null)
			{
				model = new Zenlavo.Model.Common.TDesignCenter();
			}

			model.DesignCenterID = DesignCenterID;
            model.DesignCenter = DesignCenter;
            model.Current = Current;
            model.Count = Count;
            model.OffsiteDC = OffsiteDC;
            model.OffsiteDCName = OffsiteDCName;
            model.UnusedString = UnusedString;
            
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

			return model;
		}

		public override string ToString()
		{
			return "TDesignCenterJsonModel";
		}

		/// <summary>
		/// Only DesignCenterID is compared, so instances that differ in other fields count as
		/// equal; the hash below uses the same key.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is TDesignCenterJsonModel && obj != null)
			{
				var t = obj as TDesignCenterJsonModel;
				return t.DesignCenterID == this.DesignCenterID;
			}

			return false;
		}

		public override int GetHashCode()
		{
			return this.DesignCenterID.GetHashCode();
		}

		/// <summary>
		/// A null list returns an empty list; a null element becomes a default instance with ID 0.
		/// </summary>
		public static List<TDesignCenterJsonModel> ToJsonModel(List<Zenlavo.Model.Common.TDesignCenter> models)
		{
			var listJsonModel = new List<TDesignCenterJsonModel>();
			if (models != null)
			{
				foreach (var model in models)
				{
					listJsonModel.Add(new TDesignCenterJsonModel(model));
				}
			}

			return listJsonModel;
		}

		#endregion
	}
}
