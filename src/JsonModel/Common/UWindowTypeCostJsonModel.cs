/*
 * Carries one window-type cost row between the application model UWindowTypeCost and JSON. The
 * public constructor and ToJsonModel copy model values in, and Newtonsoft.Json builds instances
 * through the private constructor and the property setters. GenerateModel copies the values back
 * onto the model returned by UWindowTypeCost.Get for WindowTypeCostID, or onto a new one when that
 * returns null. Equals and GetHashCode use only WindowTypeCostID. Each property appears in four
 * places that must stay in step: the defaults, the copy constructor, the declarations and
 * GenerateModel.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// This class represents the json data model for UWindowTypeCost
    /// </summary>
    [ JsonObject ]
    public class UWindowTypeCostJsonModel
    {
        /// <summary>
        /// this constructor is used by Json deserialization only
        /// </summary>
        [JsonConstructor]
        private UWindowTypeCostJsonModel()
        {
            // [JsonConstructor] lets Newtonsoft.Json call this private constructor and then set
            // only the properties present in the JSON, so a missing key keeps the value set here.
            // Numbers start at 0, the three strings at "" and the two timestamps at null. The
            // public constructor chains here as well, so a null source model also ends with
            // exactly these values.
            WindowTypeCostID = 0;
            WindowTypeID = 0;
            Length = 0;
            W1Cost = 0;
            W2Cost = 0;
            W3Cost = 0;
            W4Cost = 0;
            W5Cost = 0;
            W6Cost = 0;
            W7Cost = 0;
            W8Cost = 0;
            W9Cost = 0;
            W10Cost = 0;
            W11Cost = 0;
            W12Cost = 0;
            W13Cost = 0;
            W14Cost = 0;
            W15Cost = 0;
            W16Cost = 0;
            W17Cost = 0;
            W18Cost = 0;
            W19Cost = 0;
            W20Cost = 0;
            W21Cost = 0;
            W22Cost = 0;
            W23Cost = 0;
            W24Cost = 0;
            W25Cost = 0;
            // The strings start as "" rather than null, so serializing a default instance writes
            // "" for them but null for the two timestamps.
            Unused = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        public UWindowTypeCostJsonModel ( Zenlavo.Model.Common.UWindowTypeCost uwindowtypecost ) : this()
        {
            // A null source is accepted: the copy is skipped and the instance keeps the defaults
            // from this(), including WindowTypeCostID 0. ToJsonModel depends on this when its list
            // holds null entries.
            if ( uwindowtypecost != null )
            {
                // These are plain assignments, so a null string on the model replaces the ""
                // default and is serialized as null.
                this.WindowTypeCostID = uwindowtypecost.WindowTypeCostID;
                this.WindowTypeID = uwindowtypecost.WindowTypeID;
                this.Length = uwindowtypecost.Length;
                this.W1Cost = uwindowtypecost.W1Cost;
                this.W2Cost = uwindowtypecost.W2Cost;
                this.W3Cost = uwindowtypecost.W3Cost;
                this.W4Cost = uwindowtypecost.W4Cost;
                this.W5Cost = uwindowtypecost.W5Cost;
                this.W6Cost = uwindowtypecost.W6Cost;
                this.W7Cost = uwindowtypecost.W7Cost;
                this.W8Cost = uwindowtypecost.W8Cost;
                this.W9Cost = uwindowtypecost.W9Cost;
                this.W10Cost = uwindowtypecost.W10Cost;
                this.W11Cost = uwindowtypecost.W11Cost;
                this.W12Cost = uwindowtypecost.W12Cost;
                this.W13Cost = uwindowtypecost.W13Cost;
                this.W14Cost = uwindowtypecost.W14Cost;
                this.W15Cost = uwindowtypecost.W15Cost;
                this.W16Cost = uwindowtypecost.W16Cost;
                this.W17Cost = uwindowtypecost.W17Cost;
                this.W18Cost = uwindowtypecost.W18Cost;
                this.W19Cost = uwindowtypecost.W19Cost;
                this.W20Cost = uwindowtypecost.W20Cost;
                this.W21Cost = uwindowtypecost.W21Cost;
                this.W22Cost = uwindowtypecost.W22Cost;
                this.W23Cost = uwindowtypecost.W23Cost;
                this.W24Cost = uwindowtypecost.W24Cost;
                this.W25Cost = uwindowtypecost.W25Cost;
                this.Unused = uwindowtypecost.Unused;
                this.InsertedBy = uwindowtypecost.InsertedBy;
                this.InsertedDateTime = uwindowtypecost.InsertedDateTime;
                this.LastChangedBy = uwindowtypecost.LastChangedBy;
                this.LastChangedDateTime = uwindowtypecost.LastChangedDateTime;
            }
        }

        /// <summary>
        /// This is the key property: Equals and GetHashCode compare only this value, and
        /// GenerateModel passes it to UWindowTypeCost.Get to pick the model that receives the
        /// values.
        /// </summary>
        [ JsonProperty ]
        public int WindowTypeCostID { get; set; }


        [ JsonProperty ]
        public int WindowTypeID { get; set; }


        [ JsonProperty ]
        public int Length { get; set; }


        /// <summary>
        /// W1Cost through W25Cost are 25 separate double properties with no array or loop. Adding
        /// or removing a slot means editing the matching line in the private constructor, the copy
        /// constructor and GenerateModel.
        /// </summary>
        [ JsonProperty ]
        public Double W1Cost { get; set; }


        [ JsonProperty ]
        public Double W2Cost { get; set; }


        [ JsonProperty ]
        public Double W3Cost { get; set; }


        [ JsonProperty ]
        public Double W4Cost { get; set; }


        [ JsonProperty ]
        public Double W5Cost { get; set; }


        [ JsonProperty ]
        public Double W6Cost { get; set; }


        [ JsonProperty ]
        public Double W7Cost { get; set; }


        [ JsonProperty ]
        public Double W8Cost { get; set; }


        [ JsonProperty ]
        public Double W9Cost { get; set; }


        [ JsonProperty ]
        public Double W10Cost { get; set; }


        [ JsonProperty ]
        public Double W11Cost { get; set; }


        [ JsonProperty ]
        public Double W12Cost { get; set; }


        [ JsonProperty ]
        public Double W13Cost { get; set; }


        [ JsonProperty ]
        public Double W14Cost { get; set; }


        [ JsonProperty ]
        public Double W15Cost { get; set; }


        [ JsonProperty ]
        public Double W16Cost { get; set; }


        [ JsonProperty ]
        public Double W17Cost { get; set; }


        [ JsonProperty ]
        public Double W18Cost { get; set; }


        [ JsonProperty ]
        public Double W19Cost { get; set; }


        [ JsonProperty ]
        public Double W20Cost { get; set; }


        [ JsonProperty ]
        public Double W21Cost { get; set; }


        [ JsonProperty ]
        public Double W22Cost { get; set; }


        [ JsonProperty ]
        public Double W23Cost { get; set; }


        [ JsonProperty ]
        public Double W24Cost { get; set; }


        [ JsonProperty ]
        public Double W25Cost { get; set; }


        [ JsonProperty ]
        public string Unused { get; set; }


        [ JsonProperty ]
        public string InsertedBy { get; set; }


        /// <summary>
        /// Stays null when the JSON value is null or the key is missing, and GenerateModel then
        /// writes that null onto the model.
        /// </summary>
        [ JsonProperty ]
        public Nullable < DateTime > InsertedDateTime { get; set; }


        [ JsonProperty ]
        public string LastChangedBy { get; set; }


        [ JsonProperty ]
        public Nullable<DateTime> LastChangedDateTime { get; set; }


        /// <summary>
        /// Every property is written back, not just those present in the JSON. For example, JSON
        /// {"WindowTypeCostID":12,"W3Cost":4.5} gives W3Cost 4.5 and writes 0 to the other 24 cost
        /// slots, WindowTypeID and Length. It also writes "" to the string fields and null to both
        /// timestamps on whatever model Get(12) returns.
        /// </summary>
        public Zenlavo.Model.Common.UWindowTypeCost GenerateModel()
        {
            Zenlavo.Model.Common.UWindowTypeCost uwindowtypecosts = Zenlavo.Model.Common.UWindowTypeCost.Get(WindowTypeCostID);

            // When Get finds nothing, a new model is used. The next line then gives it the id from
            // this instance, which is 0 if the JSON had no WindowTypeCostID.
            if (uwindowtypecosts == null)
            {
                uwindowtypecosts = new Zenlavo.Model.Common.UWindowTypeCost();
            }
            uwindowtypecosts.WindowTypeCostID = WindowTypeCostID;
            uwindowtypecosts.WindowTypeID = WindowTypeID;
            uwindowtypecosts.Length = Length;
            uwindowtypecosts.W1Cost = W1Cost;
            uwindowtypecosts.W2Cost = W2Cost;
            uwindowtypecosts.W3Cost = W3Cost;
            uwindowtypecosts.W4Cost = W4Cost;
            uwindowtypecosts.W5Cost = W5Cost;
            uwindowtypecosts.W6Cost = W6Cost;
            uwindowtypecosts.W7Cost = W7Cost;
            uwindowtypecosts.W8Cost = W8Cost;
            uwindowtypecosts.W9Cost = W9Cost;
            uwindowtypecosts.W10Cost = W10Cost;
            uwindowtypecosts.W11Cost = W11Cost;
            uwindowtypecosts.W12Cost = W12Cost;
            uwindowtypecosts.W13Cost = W13Cost;
            uwindowtypecosts.W14Cost = W14Cost;
            uwindowtypecosts.W15Cost = W15Cost;
            uwindowtypecosts.W16Cost = W16Cost;
            uwindowtypecosts.W17Cost = W17Cost;
            uwindowtypecosts.W18Cost = W18Cost;
            uwindowtypecosts.W19Cost = W19Cost;
            uwindowtypecosts.W20Cost = W20Cost;
            uwindowtypecosts.W21Cost = W21Cost;
            uwindowtypecosts.W22Cost = W22Cost;
            uwindowtypecosts.W23Cost = W23Cost;
            uwindowtypecosts.W24Cost = W24Cost;
            uwindowtypecosts.W25Cost = W25Cost;
            uwindowtypecosts.Unused = Unused;
            // The audit fields come from this instance as well, so values already on the fetched
            // model are replaced by what the JSON carried.
            uwindowtypecosts.InsertedBy = InsertedBy;
            uwindowtypecosts.InsertedDateTime = InsertedDateTime;
            uwindowtypecosts.LastChangedBy = LastChangedBy;
            uwindowtypecosts.LastChangedDateTime = LastChangedDateTime;

            return uwindowtypecosts;
        }

        /// <summary>
        /// output readable string, override the base class ToString() method
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns a fixed type name with no field values, so two instances print the same.
            return "UWindowTypeCostJsonModel";
        }

        /// <summary>
        /// check if the obj equals to the current object
        /// </summary>
        /// <returns></returns>
        public override bool Equals ( object obj )
        {
            // Equality depends only on WindowTypeCostID. For example, two instances with id 7 but
            // different W1Cost compare equal.
            return obj != null && obj is UWindowTypeCostJsonModel && ( ( UWindowTypeCostJsonModel ) obj).WindowTypeCostID == this.WindowTypeCostID;
        }

        /// <summary>
        /// override GetHashCode so it will work properly with LINQ.Distinct() method
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Int32.GetHashCode returns the value itself, so id 7 hashes to 7. This matches
            // Equals, so Distinct, HashSet and Dictionary treat instances that share an id as one
            // item.
            return this.WindowTypeCostID.GetHashCode();
        }


        /// <summary>
        /// helper method to convert server model data list to client json model data list.
        /// In the giving class, convert application model data list to client json model data list.
        /// Should be only called in this application.
        /// The returning json model data list(with all navigation data objects) will be serialized to be data transfer string object.
        /// Or the returning json model data list(without navigation data objects) will be serialized to be data transfer string object.
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public static List<UWindowTypeCostJsonModel> ToJsonModel ( List<Zenlavo.Model.Common.UWindowTypeCost> models )
        {
            // A new list is created on every call, so a null input gives an empty list and never
            // null.
            List<UWindowTypeCostJsonModel> jsonModels = new List<UWindowTypeCostJsonModel>();
            if ( models != null )
            {
                foreach ( Zenlavo.Model.Common.UWindowTypeCost model in models )
                {
                    // Input order and count are kept. A null element becomes a default instance
                    // with id 0, and since equality uses only the id, several such entries
                    // collapse to one under Distinct.
                    jsonModels.Add(new UWindowTypeCostJsonModel(model));
                }
            }
            return jsonModels;
        }
    }
}
