/*
 * Converts between the YOption domain model and a flat Json.NET shape, in both directions. The
 * public constructor copies every property out of a model, and ToJsonModel does the same for each
 * item in a list. GenerateModel copies the properties back onto the model that YOption.Get returns
 * for HBItemID, or onto a new one when Get returns null. HBItemID is the only key: it picks the
 * model that GenerateModel updates and is the sole basis of Equals and GetHashCode. The private
 * parameterless constructor seeds every property with an empty, zero or null value before Json.NET
 * or the copying constructor fills it in.
 */
using Zenlavo.Model.Common;
using System;

namespace Zenlavo.JsonModel.Common
{
	/// <summary>
	/// Json model version of Zenlavo.Model.Common.YOption
	/// </summary>
	[Newtonsoft.Json.JsonObject]
    public class YOptionJsonModel
	{

		#region Constructors
		/// <summary>
		/// Json.NET builds instances through this constructor when reading JSON, so any property
		/// absent from the input keeps the value set here: strings become "", numbers 0, flags
		/// false and the two timestamps null, rather than the strings being left null. The public
		/// constructor chains to it, so a null model yields the same defaults.
		/// </summary>
		[Newtonsoft.Json.JsonConstructor] private YOptionJsonModel() { HBItemID = 0; HomeBuyerID = 0; Scenario = ""; ItemID = 0; Option = ""; Item = ""; OptionCategoryID = 0; StandardCategory = ""; OptionCategory = ""; OptionGroup = ""; OptionSpecID = 0; ProductName = ""; ProductColor = ""; ColorSku = 0D; Details = ""; Grout = ""; Print = false; Quantity = 0; Diagonal = false; BuyerPrice = 0D; Sort = 0; GroutRFMSID = 0; GroutProduct = ""; GroutColorNumber = ""; ProductStyleNumber = ""; ProductColorNumber = ""; Completed = false; UnusedString = ""; Area = ""; Lay = ""; ScenarioNum = false; OptionType = ""; OptionTakeoffGroup = false; InsertedBy = ""; InsertedDateTime = null; LastChangedBy = ""; LastChangedDateTime = null; }

		/// <summary>
		/// Takes in a Zenlavo.Model.Common.YOption model and generates a JsonModel from it.
		/// </summary>
		/// <param name="yoption"></param>
		public YOptionJsonModel(Zenlavo.Model.Common.YOption yoption) : this()
		{
			// A null model is not an error; the object simply keeps the defaults from the private
			// constructor, which is also what ToJsonModel produces for a null entry in its list.
			if(yoption != null)
			{
				// Each property is copied one to one with no conversion, so a property added to
				// YOption must also be added here, to the property list and to GenerateModel, or
				// it drops out of the round trip.
				this.HBItemID = yoption.HBItemID;
				this.HomeBuyerID = yoption.HomeBuyerID;
				this.Scenario = yoption.Scenario;
				this.ItemID = yoption.ItemID;
				this.Option = yoption.Option;
				this.Item = yoption.Item;
				this.OptionCategoryID = yoption.OptionCategoryID;
				this.StandardCategory = yoption.StandardCategory;
				this.OptionCategory = yoption.OptionCategory;
				this.OptionGroup = yoption.OptionGroup;
				this.OptionSpecID = yoption.OptionSpecID;
				this.ProductName = yoption.ProductName;
				this.ProductColor = yoption.ProductColor;
				this.ColorSku = yoption.ColorSku;
				this.Details = yoption.Details;
				this.Grout = yoption.Grout;
				this.Print = yoption.Print;
				this.Quantity = yoption.Quantity;
				this.Diagonal = yoption.Diagonal;
				this.BuyerPrice = yoption.BuyerPrice;
				this.Sort = yoption.Sort;
				this.GroutRFMSID = yoption.GroutRFMSID;
				this.GroutProduct = yoption.GroutProduct;
				this.GroutColorNumber = yoption.GroutColorNumber;
				this.ProductStyleNumber = yoption.ProductStyleNumber;
				this.ProductColorNumber = yoption.ProductColorNumber;
				this.Completed = yoption.Completed;
				this.UnusedString = yoption.UnusedString;
				this.Area = yoption.Area;
				this.Lay = yoption.Lay;
				this.ScenarioNum = yoption.ScenarioNum;
				this.OptionType = yoption.OptionType;
				this.OptionTakeoffGroup = yoption.OptionTakeoffGroup;
				this.InsertedBy = yoption.InsertedBy;
				this.InsertedDateTime = yoption.InsertedDateTime;
				this.LastChangedBy = yoption.LastChangedBy;
				this.LastChangedDateTime = yoption.LastChangedDateTime;
			}
		}
		#endregion Constructors

		#region Properties
		#region ORD3
        /// <summary>
        /// JsonProperty opts each property into serialization under its own name, so these names
        /// form the JSON contract and renaming one changes the wire format.
        /// </summary>
        [Newtonsoft.Json.JsonProperty] public int HBItemID { get; set; }
        [Newtonsoft.Json.JsonProperty] public int HomeBuyerID { get; set; }
        [Newtonsoft.Json.JsonProperty] public string Scenario { get; set; }
        [Newtonsoft.Json.JsonProperty] public int ItemID { get; set; }
        [Newtonsoft.Json.JsonProperty] public string Option { get; set; }
        [Newtonsoft.Json.JsonProperty] public string Item { get; set; }
        [Newtonsoft.Json.JsonProperty] public int OptionCategoryID { get; set; }
        [Newtonsoft.Json.JsonProperty] public string StandardCategory { get; set; }
        [Newtonsoft.Json.JsonProperty] public string OptionCategory { get; set; }
        [Newtonsoft.Json.JsonProperty] public string OptionGroup { get; set; }
        [Newtonsoft.Json.JsonProperty] public int OptionSpecID { get; set; }
        [Newtonsoft.Json.JsonProperty] public string ProductName { get; set; }
        [Newtonsoft.Json.JsonProperty] public string ProductColor { get; set; }
        [Newtonsoft.Json.JsonProperty] public double ColorSku { get; set; }
        [Newtonsoft.Json.JsonProperty] public string Details { get; set; }
        [Newtonsoft.Json.JsonProperty] public string Grout { get; set; }
        [Newtonsoft.Json.JsonProperty] public bool Print { get; set; }
        [Newtonsoft.Json.JsonProperty] public int Quantity { get; set; }
        [Newtonsoft.Json.JsonProperty] public bool Diagonal { get; set; }
        [Newtonsoft.Json.JsonProperty] public double BuyerPrice { get; set; }
        [Newtonsoft.Json.JsonProperty] public int Sort { get; set; }
        [Newtonsoft.Json.JsonProperty] public int GroutRFMSID { get; set; }
        [Newtonsoft.Json.JsonProperty] public string GroutProduct { get; set; }
        [Newtonsoft.Json.JsonProperty] public string GroutColorNumber { get; set; }
        [Newtonsoft.Json.JsonProperty] public string ProductStyleNumber { get; set; }
        [Newtonsoft.Json.JsonProperty] public string ProductColorNumber { get; set; }
        [Newtonsoft.Json.JsonProperty] public bool Completed { get; set; }
        [Newtonsoft.Json.JsonProperty] public string UnusedString { get; set; }
        [Newtonsoft.Json.JsonProperty] public string Area { get; set; }
        [Newtonsoft.Json.JsonProperty] public string Lay { get; set; }
        [Newtonsoft.Json.JsonProperty] public bool ScenarioNum { get; set; }
        [Newtonsoft.Json.JsonProperty] public string OptionType { get; set; }
        [Newtonsoft.Json.JsonProperty] public bool OptionTakeoffGroup { get; set; }
        [Newtonsoft.Json.JsonProperty] public string InsertedBy { get; set; }
        /// <summary>
        /// The timestamps stay null in JSON when the model has none, unlike the string audit
        /// fields, which default to "".
        /// </summary>
        [Newtonsoft.Json.JsonProperty] public Nullable<System.DateTime> InsertedDateTime { get; set; }
        [Newtonsoft.Json.JsonProperty] public string LastChangedBy { get; set; }
        [Newtonsoft.Json.JsonProperty] public Nullable<System.DateTime> LastChangedDateTime { get; set; }
		#endregion ORD3
		#endregion

		#region Public Methods
		/// <summary>
		/// Generate a Zenlavo.Model.Common.YOption model from this JsonModel.
		/// </summary>
		/// <returns></returns>
		public Zenlavo.Model.Common.YOption GenerateModel()
		{
			// The key decides between updating and creating: with HBItemID 42 the model returned
			// by YOption.Get(42) is reused and changed, while any key for which Get returns null
			// leads to a fresh YOption.
			Zenlavo.Model.Common.YOption item = Zenlavo.Model.Common.YOption.Get(this.HBItemID);
			if(item == null)
				item = new Zenlavo.Model.Common.YOption();

            // Every property, including the key and the inserted and changed audit fields, is
            // overwritten from this object, so values on a fetched model are replaced by whatever
            // the JSON carried, including the empty strings and zeros left by missing fields.
            item.HBItemID = this.HBItemID;
            item.HomeBuyerID = this.HomeBuyerID;
            item.Scenario = this.Scenario;
            item.ItemID = this.ItemID;
            item.Option = this.Option;
            item.Item = this.Item;
            item.OptionCategoryID = this.OptionCategoryID;
            item.StandardCategory = this.StandardCategory;
            item.OptionCategory = this.OptionCategory;
            item.OptionGroup = this.OptionGroup;
            item.OptionSpecID = this.OptionSpecID;
            item.ProductName = this.ProductName;
            item.ProductColor = this.ProductColor;
            item.ColorSku = this.ColorSku;
            item.Details = this.Details;
            item.Grout = this.Grout;
            item.Print = this.Print;
            item.Quantity = this.Quantity;
            item.Diagonal = this.Diagonal;
            item.BuyerPrice = this.BuyerPrice;
            item.Sort = this.Sort;
            item.GroutRFMSID = this.GroutRFMSID;
            item.GroutProduct = this.GroutProduct;
            item.GroutColorNumber = this.GroutColorNumber;
            item.ProductStyleNumber = this.ProductStyleNumber;
            item.ProductColorNumber = this.ProductColorNumber;
            item.Completed = this.Completed;
            item.UnusedString = this.UnusedString;
            item.Area = this.Area;
            item.Lay = this.Lay;
            item.ScenarioNum = this.ScenarioNum;
            item.OptionType = this.OptionType;
            item.OptionTakeoffGroup = this.OptionTakeoffGroup;
            item.InsertedBy = this.InsertedBy;
            item.InsertedDateTime = this.InsertedDateTime;
            item.LastChangedBy = this.LastChangedBy;
            item.LastChangedDateTime = this.LastChangedDateTime;

			// The model is only filled in and returned; nothing here saves it.
			return item;
		}

		/// <summary>
		/// String representation
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Returns a fixed type name with no field values, so log output cannot tell two
			// instances apart.
			return "YOptionJsonModel";
		}

		/// <summary>
		/// Two items are equal if their primary keys match.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{ // Two items are equal if their keys are equal.
			// Only HBItemID is compared: two instances with key 7 but different BuyerPrice values
			// are equal, and every instance deserialized without a key has the default 0 and so
			// equals every other such instance.
			return obj != null && obj is YOptionJsonModel && ((YOptionJsonModel)obj).HBItemID == this.HBItemID;
		}

		/// <summary>
		/// HashCode for this type of object
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Hashes the same key that Equals compares, which keeps the two consistent for
			// dictionaries and sets; an int hashes to its own value, so key 42 gives 42.
			return this.HBItemID.GetHashCode();
		}

		/// <summary>
		///  Converts a list of model items into a list of JsonModel items.
		/// </summary>
		/// <param name="models"></param>
		/// <returns></returns>
		public static System.Collections.Generic.List<YOptionJsonModel> ToJsonModel(System.Collections.Generic.List<Zenlavo.Model.Common.YOption> models)
		{
			// A new list is always returned, so callers never receive null; a null input gives an
			// empty list.
			System.Collections.Generic.List<YOptionJsonModel> jsonModels = new System.Collections.Generic.List<YOptionJsonModel>();
			if(models != null)
			{
				foreach(Zenlavo.Model.Common.YOption item in models)
				{
					// One output per input in the same order, with duplicates kept; a null entry
					// becomes a default-filled object instead of being skipped.
					jsonModels.Add(new YOptionJsonModel(item));
				}
			}

			return jsonModels;
		}
		#endregion Public Methods
	}
}
