/*
 * Converts a VOptionSpecColor model to and from a JSON-serializable form with Json.NET. Building
 * from a model copies all sixteen fields into properties. Deserialization goes through the private
 * constructor and then the setters. GenerateModel pushes the properties back onto a model fetched
 * by OptionSpecColorID, or onto a fresh one. ToJsonModel maps lists, and OptionSpecColorID alone
 * decides equality and hash codes.
 */
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
  [JsonObject]
	public class VOptionSpecColorJsonModel
	{ 
		/// <summary>
		/// Json.NET uses this constructor and then sets only the properties present in the JSON. A
		/// payload lacking, say, Use or MillColor leaves false or an empty string rather than null.
		/// </summary>
		[JsonConstructor]
		private VOptionSpecColorJsonModel()
		{
			OptionSpecColorID = 0;
			ProjectID = 0;
			OptionCategoryID = 0;
			OptionSpecID = 0;
			ZENLAVOProductID = 0;
			ZENLAVOColorID = 0;
			MillColor = "";
			MillNumber = "";
			PrivateColor = "";
			PrivateNumber = "";
			Use = false;
			UnusedString = "";
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}
		/// <summary>
		/// Runs the default constructor first, so passing null produces the default-valued instance
		/// described above.
		/// </summary>
		public VOptionSpecColorJsonModel(Zenlavo.Model.Common.VOptionSpecColor voptionspeccolor):this()
		{
			if(voptionspeccolor != null)
			{
				OptionSpecColorID = voptionspeccolor.OptionSpecColorID;
				ProjectID = voptionspeccolor.ProjectID;
				OptionCategoryID = voptionspeccolor.OptionCategoryID;
				OptionSpecID = voptionspeccolor.OptionSpecID;
				ZENLAVOProductID = voptionspeccolor.ZENLAVOProductID;
				ZENLAVOColorID = voptionspeccolor.ZENLAVOColorID;
				MillColor = voptionspeccolor.MillColor;
				MillNumber = voptionspeccolor.MillNumber;
				PrivateColor = voptionspeccolor.PrivateColor;
				PrivateNumber = voptionspeccolor.PrivateNumber;
				Use = voptionspeccolor.Use;
				UnusedString = voptionspeccolor.UnusedString;
				InsertedBy = voptionspeccolor.InsertedBy;
				InsertedDateTime = voptionspeccolor.InsertedDateTime;
				LastChangedBy = voptionspeccolor.LastChangedBy;
				LastChangedDateTime = voptionspeccolor.LastChangedDateTime;
			}
		}

    [JsonProperty]
		public int OptionSpecColorID { get; set; }
    [JsonProperty]
		public int ProjectID { get; set; }
    [JsonProperty]
		public int OptionCategoryID { get; set; }
    [JsonProperty]
		public int OptionSpecID { get; set; }
    [JsonProperty]
		public int ZENLAVOProductID { get; set; }
    [JsonProperty]
		public int ZENLAVOColorID { get; set; }
    [JsonProperty]
		public string MillColor { get; set; }
    [JsonProperty]
		public string MillNumber { get; set; }
    [JsonProperty]
		public string PrivateColor { get; set; }
    [JsonProperty]
		public string PrivateNumber { get; set; }
    [JsonProperty]
		public bool Use { get; set; }
    [JsonProperty]
		public string UnusedString { get; set; }
    [JsonProperty]
		public string InsertedBy { get; set; }
    [JsonProperty]
		public System.DateTime? InsertedDateTime { get; set; }
    [JsonProperty]
		public string LastChangedBy { get; set; }
    [JsonProperty]
		public System.DateTime? LastChangedDateTime { get; set; }
		
		/// <summary>
		/// When Get returns an existing model for OptionSpecColorID, all sixteen properties are
		/// copied onto it, replacing its stored values, including the audit fields. A null result
		/// from Get leads to a new model carrying the same values.
		/// </summary>
		public Zenlavo.Model.Common.VOptionSpecColor GenerateModel()
		{
			Zenlavo.Model.Common.VOptionSpecColor ret = Zenlavo.Model.Common.VOptionSpecColor.Get(OptionSpecColorID);
			if (ret == null)
			{
				ret = new Zenlavo.Model.Common.VOptionSpecColor();
			}
			ret.OptionSpecColorID = OptionSpecColorID;
			ret.ProjectID = ProjectID;
			ret.OptionCategoryID = OptionCategoryID;
			ret.OptionSpecID = OptionSpecID;
			ret.ZENLAVOProductID = ZENLAVOProductID;
			ret.ZENLAVOColorID = ZENLAVOColorID;
			ret.MillColor = MillColor;
			ret.MillNumber = MillNumber;
			ret.PrivateColor = PrivateColor;
			ret.PrivateNumber = PrivateNumber;
			ret.Use = Use;
			ret.UnusedString = UnusedString;
			ret.InsertedBy = InsertedBy;
			ret.InsertedDateTime = InsertedDateTime;
			ret.LastChangedBy = LastChangedBy;
			ret.LastChangedDateTime = LastChangedDateTime;
			return ret;
		}

    public override string ToString()
    {
      return "VOptionSpecColorJsonModel";
    }

    /// <summary>
    /// Only OptionSpecColorID is compared. Instances with ID 5 and different colors count as equal,
    /// which matters when these objects sit in sets or are looked up in lists.
    /// </summary>
    public override bool Equals(object obj)
    {
      return ((obj != null) && (obj is VOptionSpecColorJsonModel) && (((VOptionSpecColorJsonModel)obj).OptionSpecColorID == OptionSpecColorID));
    }

    /// <summary>
    /// Hashes the same single field that Equals compares, so equal instances always share a hash
    /// code.
    /// </summary>
    public override int GetHashCode()
    {
      return OptionSpecColorID.GetHashCode();
    }

    /// <summary>
    /// Returns an empty list for null input. Each element, null ones included, yields exactly one
    /// entry, keeping the output the same length and order as the input.
    /// </summary>
    public static System.Collections.Generic.List<VOptionSpecColorJsonModel> ToJsonModel(System.Collections.Generic.List<Zenlavo.Model.Common.VOptionSpecColor> models)
    {
      System.Collections.Generic.List<VOptionSpecColorJsonModel> ret = new System.Collections.Generic.List<VOptionSpecColorJsonModel>();
		  if (models != null)
      {
			  foreach (Zenlavo.Model.Common.VOptionSpecColor model in models)
        {
          ret.Add(new VOptionSpecColorJsonModel(model));
        }
	    }
      return ret;
    }
	}
}
