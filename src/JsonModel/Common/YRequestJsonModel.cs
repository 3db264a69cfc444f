/*
 * Maps the YRequest domain model to and from a Json.NET-serializable form. The public constructor
 * and ToJsonModel copy each property out of models. GenerateModel writes the properties back onto
 * the model that YRequest.Get returns for RequestID, or onto a new one when Get returns null.
 * RequestID is the sole key for that lookup and for Equals and GetHashCode. The Date and Time
 * properties go through ZenlavoDateConverter and ZenlavoTimeConverter, while the rest use
 * Json.NET's default handling.
 */
using Zenlavo.Model.Common;
using Zenlavo.JsonModel.Converters;
using System;

namespace Zenlavo.JsonModel.Common
{
	/// <summary>
	/// Json model version of Zenlavo.Model.Common.YRequest
	/// </summary>
	[Newtonsoft.Json.JsonObject]
    public class YRequestJsonModel
	{

		#region Constructors
		/// <summary>
		/// Properties missing from incoming JSON keep these values: "" for strings, 0 for numbers
		/// and false for flags. The three Date, three Time and two DateTime properties are left
		/// null, so consumers must handle null dates and times after deserialization.
		/// </summary>
		[Newtonsoft.Json.JsonConstructor] private YRequestJsonModel() { RequestID = 0; HomeBuyerID = 0; Type = ""; Description = ""; AreaID = 0; CategoryID = 0; DateEntered = null; DateDue = null; DateCompleted = null; Estimator = ""; DisclaimerRequired = false; Completed = false; Accepted = false; Note = ""; AddOn = false; TimeEntered = null; TimeDue = null; TimeCompleted = null; Elevation = ""; JobNumber = ""; Area = ""; Category = ""; ScenarioNum = false; InsertedBy = ""; InsertedDateTime = null; LastChangedBy = ""; LastChangedDateTime = null; }

		/// <summary>
		/// Takes in a Zenlavo.Model.Common.YRequest model and generates a JsonModel from it.
		/// </summary>
		/// <param name="yrequest"></param>
		public YRequestJsonModel(Zenlavo.Model.Common.YRequest yrequest) : this()
		{
			// With a null request nothing is copied and every property keeps the defaults above;
			// ToJsonModel relies on this for null entries.
			if(yrequest != null)
			{
				// A plain one-to-one copy; the Date and Time values are assigned as they are, and
				// the converters are only involved when Json.NET reads or writes this object.
				this.RequestID = yrequest.RequestID;
				this.HomeBuyerID = yrequest.HomeBuyerID;
				this.Type = yrequest.Type;
				this.Description = yrequest.Description;
				this.AreaID = yrequest.AreaID;
				this.CategoryID = yrequest.CategoryID;
				this.DateEntered = yrequest.DateEntered;
				this.DateDue = yrequest.DateDue;
				this.DateCompleted = yrequest.DateCompleted;
				this.Estimator = yrequest.Estimator;
				this.DisclaimerRequired = yrequest.DisclaimerRequired;
				this.Completed = yrequest.Completed;
				this.Accepted = yrequest.Accepted;
				this.Note = yrequest.Note;
				this.AddOn = yrequest.AddOn;
				this.TimeEntered = yrequest.TimeEntered;
				this.TimeDue = yrequest.TimeDue;
				this.TimeCompleted = yrequest.TimeCompleted;
				this.Elevation = yrequest.Elevation;
				this.JobNumber = yrequest.JobNumber;
				this.Area = yrequest.Area;
				this.Category = yrequest.Category;
				this.ScenarioNum = yrequest.ScenarioNum;
				this.InsertedBy = yrequest.InsertedBy;
				this.InsertedDateTime = yrequest.InsertedDateTime;
				this.LastChangedBy = yrequest.LastChangedBy;
				this.LastChangedDateTime = yrequest.LastChangedDateTime;
			}
		}
		#endregion Constructors

		#region Properties
		#region YEW2
        /// <summary>
        /// RequestID is the key used by GenerateModel, Equals and GetHashCode. AreaID and
        /// CategoryID are carried beside the Area and Category text, and nothing here keeps the IDs
        /// and the text in step.
        /// </summary>
        [Newtonsoft.Json.JsonProperty] public int RequestID { get; set; }
        [Newtonsoft.Json.JsonProperty] public int HomeBuyerID { get; set; }
        [Newtonsoft.Json.JsonProperty] public string Type { get; set; }
        [Newtonsoft.Json.JsonProperty] public string Description { get; set; }
        [Newtonsoft.Json.JsonProperty] public int AreaID { get; set; }
        [Newtonsoft.Json.JsonProperty] public int CategoryID { get; set; }
		/// <summary>
		/// The Date properties use ZenlavoDateConverter because Json.NET cannot handle the
		/// Zenlavo Date type by itself.
		/// </summary>
		[Newtonsoft.Json.JsonProperty][Newtonsoft.Json.JsonConverter(typeof(ZenlavoDateConverter))] public Zenlavo.Model.Types.Date DateEntered { get; set; }
		[Newtonsoft.Json.JsonProperty][Newtonsoft.Json.JsonConverter(typeof(ZenlavoDateConverter))] public Zenlavo.Model.Types.Date DateDue { get; set; }
		[Newtonsoft.Json.JsonProperty][Newtonsoft.Json.JsonConverter(typeof(ZenlavoDateConverter))] public Zenlavo.Model.Types.Date DateCompleted { get; set; }
        [Newtonsoft.Json.JsonProperty] public string Estimator { get; set; }
        [Newtonsoft.Json.JsonProperty] public bool DisclaimerRequired { get; set; }
        [Newtonsoft.Json.JsonProperty] public bool Completed { get; set; }
        [Newtonsoft.Json.JsonProperty] public bool Accepted { get; set; }
        [Newtonsoft.Json.JsonProperty] public string Note { get; set; }
        [Newtonsoft.Json.JsonProperty] public bool AddOn { get; set; }
		/// <summary>
		/// The Time properties likewise need ZenlavoTimeConverter for the Zenlavo Time type.
		/// </summary>
		[Newtonsoft.Json.JsonProperty][Newtonsoft.Json.JsonConverter(typeof(ZenlavoTimeConverter))] public Zenlavo.Model.Types.Time TimeEntered { get; set; }
		[Newtonsoft.Json.JsonProperty][Newtonsoft.Json.JsonConverter(typeof(ZenlavoTimeConverter))] public Zenlavo.Model.Types.Time TimeDue { get; set; }
		[Newtonsoft.Json.JsonProperty][Newtonsoft.Json.JsonConverter(typeof(ZenlavoTimeConverter))] public Zenlavo.Model.Types.Time TimeCompleted { get; set; }
        [Newtonsoft.Json.JsonProperty] public string Elevation { get; set; }
        [Newtonsoft.Json.JsonProperty] public string JobNumber { get; set; }
        [Newtonsoft.Json.JsonProperty] public string Area { get; set; }
        [Newtonsoft.Json.JsonProperty] public string Category { get; set; }
        [Newtonsoft.Json.JsonProperty] public bool ScenarioNum { get; set; }
        [Newtonsoft.Json.JsonProperty] public string InsertedBy { get; set; }
        /// <summary>
        /// Plain DateTime values use Json.NET's built-in handling; only the Zenlavo Date and Time
        /// types above need custom converters.
        /// </summary>
        [Newtonsoft.Json.JsonProperty] public Nullable<System.DateTime> InsertedDateTime { get; set; }
        [Newtonsoft.Json.JsonProperty] public string LastChangedBy { get; set; }
        [Newtonsoft.Json.JsonProperty] public Nullable<System.DateTime> LastChangedDateTime { get; set; }
		#endregion YEW2
		#endregion

		#region Public Methods
		/// <summary>
		/// Generate a Zenlavo.Model.Common.YRequest model from this JsonModel.
		/// </summary>
		/// <returns></returns>
		public Zenlavo.Model.Common.YRequest GenerateModel()
		{
			// Looks up an existing request by key: with RequestID 15, whatever YRequest.Get(15)
			// returns is changed in place, and a new YRequest is built only when Get returns null.
			Zenlavo.Model.Common.YRequest item = Zenlavo.Model.Common.YRequest.Get(this.RequestID);
			if(item == null)
				item = new Zenlavo.Model.Common.YRequest();

            // All properties, including RequestID and the audit fields, are overwritten from this
            // object, so null dates and empty strings left by missing JSON fields replace any
            // values on the fetched model.
            item.RequestID = this.RequestID;
            item.HomeBuyerID = this.HomeBuyerID;
            item.Type = this.Type;
            item.Description = this.Description;
            item.AreaID = this.AreaID;
            item.CategoryID = this.CategoryID;
            item.DateEntered = this.DateEntered;
            item.DateDue = this.DateDue;
            item.DateCompleted = this.DateCompleted;
            item.Estimator = this.Estimator;
            item.DisclaimerRequired = this.DisclaimerRequired;
            item.Completed = this.Completed;
            item.Accepted = this.Accepted;
            item.Note = this.Note;
            item.AddOn = this.AddOn;
            item.TimeEntered = this.TimeEntered;
            item.TimeDue = this.TimeDue;
            item.TimeCompleted = this.TimeCompleted;
            item.Elevation = this.Elevation;
            item.JobNumber = this.JobNumber;
            item.Area = this.Area;
            item.Category = this.Category;
            item.ScenarioNum = this.ScenarioNum;
            item.InsertedBy = this.InsertedBy;
            item.InsertedDateTime = this.InsertedDateTime;
            item.LastChangedBy = this.LastChangedBy;
            item.LastChangedDateTime = this.LastChangedDateTime;

			// The caller receives the filled model; this method does not store it.
			return item;
		}

		/// <summary>
		/// String representation
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Constant text with no identifying data.
			return "YRequestJsonModel";
		}

		/// <summary>
		/// Two items are equal if their primary keys match.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{ // Two items are equal if their keys are equal.
			// Equality rests on RequestID alone. A request with ID 15 due one day equals another
			// with ID 15 due on a different day, and all keyless instances, which default to 0,
			// equal each other.
			return obj != null && obj is YRequestJsonModel && ((YRequestJsonModel)obj).RequestID == this.RequestID;
		}

		/// <summary>
		/// HashCode for this type of object
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Uses the same key as Equals so hashed collections stay consistent; an int hashes to
			// its own value.
			return this.RequestID.GetHashCode();
		}

		/// <summary>
		///  Converts a list of model items into a list of JsonModel items.
		/// </summary>
		/// <param name="models"></param>
		/// <returns></returns>
		public static System.Collections.Generic.List<YRequestJsonModel> ToJsonModel(System.Collections.Generic.List<Zenlavo.Model.Common.YRequest> models)
		{
			// Always returns a list, never null; a null input yields an empty one.
			System.Collections.Generic.List<YRequestJsonModel> jsonModels = new System.Collections.Generic.List<YRequestJsonModel>();
			if(models != null)
			{
				foreach(Zenlavo.Model.Common.YRequest item in models)
				{
					// One output per input in the same order, with duplicates kept; a null entry
					// turns into a default-filled object instead of being skipped.
					jsonModels.Add(new YRequestJsonModel(item));
				}
			}

			return jsonModels;
		}
		#endregion Public Methods
	}
}
