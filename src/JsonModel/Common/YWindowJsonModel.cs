/*
 * Maps window selections between the domain YWindow and a Json.NET-serializable shape, using
 * HBWindowID as the key for lookup, equality and hashing. Deserialized objects start from the
 * private constructor's defaults, and the public constructor fills them from a domain object.
 * GenerateModel writes all values back onto the stored record or a new one, and ToJsonModel
 * converts lists.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    // YWindow DTO
    [JsonObject]
    public class YWindowJsonModel
    {
        // ***** Constructors *****
        // [JsonConstructor] the jsonconstructor default values and nullable types allow defaults to be set for propertyy .( ex. ProductType) not defined in JSON Object 

        [JsonConstructor]
        private YWindowJsonModel()
        {
            // Defaults for keys absent from the incoming JSON: strings become "", numbers 0, flags
            // false and the audit timestamps null.
            HBWindowID = 0;
            HomeBuyerID = 0;
            Scenario = "";
            WindowID = 0;
            Area = "";
            Window = 0;
            WindowCategoryID = 0;
            WindowTypeID = 0;
            WindowType = "";
            Color = "";
            Details = "";
            Print = false;
            BuyerPrice = 0.0;
            Completed = false;
            UnusedString = "";
            ScenarioNum = false;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// this() applies the defaults first, so a null ywindow leaves an all-default DTO with
        /// HBWindowID 0 instead of throwing.
        /// </summary>
        public YWindowJsonModel( Zenlavo.Model.Common.YWindow ywindow) : this()
        {
            if (ywindow != null)
            {
                HBWindowID = ywindow.HBWindowID;
                HomeBuyerID = ywindow.HomeBuyerID;
                Scenario = ywindow.Scenario;
                WindowID = ywindow.WindowID;
                Area = ywindow.Area;
                Window = ywindow.Window;
                WindowCategoryID = ywindow.WindowCategoryID;
                WindowTypeID = ywindow.WindowTypeID;
                WindowType = ywindow.WindowType;
                Color = ywindow.Color;
                Details = ywindow.Details;
                Print = ywindow.Print;
                BuyerPrice = ywindow.BuyerPrice;
                Completed = ywindow.Completed;
                UnusedString = ywindow.UnusedString;
                ScenarioNum = ywindow.ScenarioNum;
                InsertedBy = ywindow.InsertedBy;
                InsertedDateTime = ywindow.InsertedDateTime;
                LastChangedBy = ywindow.LastChangedBy;
                LastChangedDateTime = ywindow.LastChangedDateTime;
            }
        }

        // ***** Properties *****
        [JsonProperty]
        public int HBWindowID { get; set; }
        [JsonProperty]
        public int HomeBuyerID { get; set; }
        [JsonProperty]
        public string Scenario { get; set; }
        [JsonProperty]
        public int WindowID { get; set; }
        [JsonProperty]
        public string Area { get; set; }
        [JsonProperty]
        public int Window { get; set; }
        [JsonProperty]
        public int WindowCategoryID { get; set; }
        [JsonProperty]
        public int WindowTypeID { get; set; }
        [JsonProperty]
        public string WindowType { get; set; }
        [JsonProperty]
        public string Color { get; set; }
        [JsonProperty]
        public string Details { get; set; }
        [JsonProperty]
        public bool Print { get; set; }
        [JsonProperty]
        public double BuyerPrice { get; set; }
        [JsonProperty]
        public bool Completed { get; set; }
        [JsonProperty]
        public string UnusedString { get; set; }
        [JsonProperty]
        public bool ScenarioNum { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        // ***** Methods *****
        public YWindow GenerateModel()
        {
            // The lookup uses HBWindowID, not WindowID. A DTO built from JSON lacking HBWindowID
            // calls Get(0), and a null result falls back to a new YWindow.
            Zenlavo.Model.Common.YWindow ywindow = YWindow.Get(HBWindowID);

            if (ywindow == null)
            {
                ywindow = new Zenlavo.Model.Common.YWindow();
            }

            // All twenty properties, audit stamps included, are replaced from the DTO, so an
            // omitted JSON field resets the stored value to its default; for example, Completed
            // becomes false.
            ywindow.HBWindowID = HBWindowID;
            ywindow.HomeBuyerID = HomeBuyerID;
            ywindow.Scenario = Scenario;
            ywindow.WindowID = WindowID;
            ywindow.Area = Area;
            ywindow.Window = Window;
            ywindow.WindowCategoryID = WindowCategoryID;
            ywindow.WindowTypeID = WindowTypeID;
            ywindow.WindowType = WindowType;
            ywindow.Color = Color;
            ywindow.Details = Details;
            ywindow.Print = Print;
            ywindow.BuyerPrice = BuyerPrice;
            ywindow.Completed = Completed;
            ywindow.UnusedString = UnusedString;
            ywindow.ScenarioNum = ScenarioNum;
            ywindow.InsertedBy = InsertedBy;
            ywindow.InsertedDateTime = InsertedDateTime;
            ywindow.LastChangedBy = LastChangedBy;
            ywindow.LastChangedDateTime = LastChangedDateTime;

            return ywindow;
        }

        /// <summary>
        /// Fixed string; no property values appear in the output.
        /// </summary>
        public override string ToString()
        {
            return "YWindowJsonModel";
        }

        /// <summary>
        /// Equality rests only on HBWindowID, so two windows with different Area or BuyerPrice but
        /// the same HBWindowID are equal; GetHashCode uses the same key to stay consistent.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && 
                   obj is YWindowJsonModel && 
                   ( ( YWindowJsonModel ) obj ).HBWindowID == HBWindowID;
        }

        public override int GetHashCode()
        {
            return this.HBWindowID.GetHashCode();
        }

        /// <summary>
        /// Null input yields an empty list; each element, null ones included, becomes one DTO in
        /// the same order.
        /// </summary>
        public static List<YWindowJsonModel> ToJsonModel(List<Zenlavo.Model.Common.YWindow> models)
        {
            List<YWindowJsonModel> jsonModels = new List<YWindowJsonModel>();
            if (models != null)
            {
                foreach (YWindow model in models)
                {
                    jsonModels.Add(new YWindowJsonModel(model));
                }
            }
            return jsonModels;
        }

    }
}
