/*
 * Maps a VOptionRelate model to and from JSON with Json.NET. The model constructor copies its
 * eleven fields into properties, deserialization builds instances through the private constructor
 * and setters, and GenerateModel writes the properties back onto a model. Equality and hashing
 * rest on RelateID alone.
 */
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
  [JsonObject]
	public class VOptionRelateJsonModel
	{ 
		/// <summary>
		/// Json.NET calls this on deserialization and then assigns the properties found in the
		/// JSON, so any property absent from the JSON keeps these defaults: zero IDs, empty strings
		/// and null timestamps.
		/// </summary>
		[JsonConstructor]
		private VOptionRelateJsonModel()
		{
			RelateID = 0;
			ProjectID = 0;
			PlanID = 0;
			PrimaryItemID = 0;
			PrimaryItemType = "";
			RelatedItemID = 0;
			RelatedItemType = "";
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}
		/// <summary>
		/// Chaining to the default constructor first means a null model yields an instance holding
		/// only those defaults instead of throwing.
		/// </summary>
		public VOptionRelateJsonModel(Zenlavo.Model.Common.VOptionRelate voptionrelate):this()
		{
			if(voptionrelate != null)
			{
				RelateID = voptionrelate.RelateID;
				ProjectID = voptionrelate.ProjectID;
				PlanID = voptionrelate.PlanID;
				PrimaryItemID = voptionrelate.PrimaryItemID;
				PrimaryItemType = voptionrelate.PrimaryItemType;
				RelatedItemID = voptionrelate.RelatedItemID;
				RelatedItemType = voptionrelate.RelatedItemType;
				InsertedBy = voptionrelate.InsertedBy;
				InsertedDateTime = voptionrelate.InsertedDateTime;
				LastChangedBy = voptionrelate.LastChangedBy;
				LastChangedDateTime = voptionrelate.LastChangedDateTime;
			}
		}

    [JsonProperty]
		public int RelateID { get; set; }
    [JsonProperty]
		public int ProjectID { get; set; }
    [JsonProperty]
		public int PlanID { get; set; }
    [JsonProperty]
		public int PrimaryItemID { get; set; }
    [JsonProperty]
		public string PrimaryItemType { get; set; }
    [JsonProperty]
		public int RelatedItemID { get; set; }
    [JsonProperty]
		public string RelatedItemType { get; set; }
    [JsonProperty]
		public string InsertedBy { get; set; }
    [JsonProperty]
		public System.DateTime? InsertedDateTime { get; set; }
    [JsonProperty]
		public string LastChangedBy { get; set; }
    [JsonProperty]
		public System.DateTime? LastChangedDateTime { get; set; }
		
		/// <summary>
		/// Starts from the model that Get returns for RelateID and creates a new one only when that
		/// lookup gives null. Every property, RelateID included, then overwrites the model's
		/// values.
		/// </summary>
		public Zenlavo.Model.Common.VOptionRelate GenerateModel()
		{
			Zenlavo.Model.Common.VOptionRelate ret = Zenlavo.Model.Common.VOptionRelate.Get(RelateID);
			if (ret == null)
			{
				ret = new Zenlavo.Model.Common.VOptionRelate();
			}
			ret.RelateID = RelateID;
			ret.ProjectID = ProjectID;
			ret.PlanID = PlanID;
			ret.PrimaryItemID = PrimaryItemID;
			ret.PrimaryItemType = PrimaryItemType;
			ret.RelatedItemID = RelatedItemID;
			ret.RelatedItemType = RelatedItemType;
			ret.InsertedBy = InsertedBy;
			ret.InsertedDateTime = InsertedDateTime;
			ret.LastChangedBy = LastChangedBy;
			ret.LastChangedDateTime = LastChangedDateTime;
			return ret;
		}

    public override string ToString()
    {
      return "VOptionRelateJsonModel";
    }

    /// <summary>
    /// Compares only RelateID. For example, two unsaved instances both left at RelateID 0 compare
    /// equal even when every other field differs.
    /// </summary>
    public override bool Equals(object obj)
    {
      return ((obj != null) && (obj is VOptionRelateJsonModel) && (((VOptionRelateJsonModel)obj).RelateID == RelateID));
    }

    public override int GetHashCode()
    {
      return RelateID.GetHashCode();
    }

    /// <summary>
    /// A null list gives an empty list, and a null entry becomes a default-valued instance rather
    /// than being skipped.
    /// </summary>
    public static System.Collections.Generic.List<VOptionRelateJsonModel> ToJsonModel(System.Collections.Generic.List<Zenlavo.Model.Common.VOptionRelate> models)
    {
      System.Collections.Generic.List<VOptionRelateJsonModel> ret = new System.Collections.Generic.List<VOptionRelateJsonModel>();
		  if (models != null)
      {
			  foreach (Zenlavo.Model.Common.VOptionRelate model in models)
        {
          ret.Add(new VOptionRelateJsonModel(model));
        }
	    }
      return ret;
    }
	}
}
