using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// This class represents the json data model for UWindowTypeColor
    /// </summary>
    [ JsonObject ]
    public class UWindowTypeColorJsonModel
    {
        /// <summary>
        /// this constructor is used by Json deserialization only
        /// </summary>
        [JsonConstructor]
        private UWindowTypeColorJsonModel()
        {
            // Text fields here default to null, while the audit user fields below default to an
            // empty string. Code that reads this object has to handle both.
            WINDOWTYPECOLORID = 0;
            // WINDOWTYPEID is nullable here, so a colour may be unattached to a window type. That
            // is unlike the cost table, where the window type id is a plain int.
            WINDOWTYPEID = null;
            COLOR = null;
            PRIVATECOLOR = null;
            UNUSED = null;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// A null record leaves every property at the defaults above, so WINDOWTYPECOLORID is 0.
        /// </summary>
        public UWindowTypeColorJsonModel ( Zenlavo.Model.Common.UWindowTypeColor uwindowtypecolor ) : this()
        {
            if ( uwindowtypecolor != null )
            {
                // Every stored field is copied. A new field added to the record also has to be
                // added here, to the defaults and to GenerateModel, or it will not round-trip.
                this.WINDOWTYPECOLORID = uwindowtypecolor.WINDOWTYPECOLORID;
                this.WINDOWTYPEID = uwindowtypecolor.WINDOWTYPEID;
                this.COLOR = uwindowtypecolor.COLOR;
                this.PRIVATECOLOR = uwindowtypecolor.PRIVATECOLOR;
                this.UNUSED = uwindowtypecolor.UNUSED;
                this.InsertedBy = uwindowtypecolor.InsertedBy;
                this.InsertedDateTime = uwindowtypecolor.InsertedDateTime;
                this.LastChangedBy = uwindowtypecolor.LastChangedBy;
                this.LastChangedDateTime = uwindowtypecolor.LastChangedDateTime;
            }
        }

        [ JsonProperty ]
        public int WINDOWTYPECOLORID { get; set; }


        [ JsonProperty ]
        public Nullable<int> WINDOWTYPEID { get; set; }


        [ JsonProperty ]
        public string COLOR { get; set; }


        [ JsonProperty ]
        public string PRIVATECOLOR { get; set; }


        [ JsonProperty ]
        public string UNUSED { get; set; }


        [ JsonProperty ]
        public string InsertedBy { get; set; }


        [ JsonProperty ]
        public Nullable < DateTime > InsertedDateTime { get; set; }


        [ JsonProperty ]
        public string LastChangedBy { get; set; }


        [ JsonProperty ]
        public Nullable<DateTime> LastChangedDateTime { get; set; }


        /// <summary>
        /// Loads the stored colour with the same WINDOWTYPECOLORID, or starts a new one if none is
        /// found. Every field is then overwritten from this object. Properties absent from the JSON
        /// therefore replace stored values with the defaults, including null for COLOR and
        /// WINDOWTYPEID.
        /// </summary>
        public Zenlavo.Model.Common.UWindowTypeColor GenerateModel()
        {
            Zenlavo.Model.Common.UWindowTypeColor uwindowtypecolors = Zenlavo.Model.Common.UWindowTypeColor.Get(WINDOWTYPECOLORID);

            if (uwindowtypecolors == null)
            {
                uwindowtypecolors = new Zenlavo.Model.Common.UWindowTypeColor();
            }
            // The key is set explicitly so a new record carries the id used for the lookup.
            uwindowtypecolors.WINDOWTYPECOLORID = WINDOWTYPECOLORID;
            uwindowtypecolors.WINDOWTYPEID = WINDOWTYPEID;
            uwindowtypecolors.COLOR = COLOR;
            uwindowtypecolors.PRIVATECOLOR = PRIVATECOLOR;
            uwindowtypecolors.UNUSED = UNUSED;
            uwindowtypecolors.InsertedBy = InsertedBy;
            uwindowtypecolors.InsertedDateTime = InsertedDateTime;
            uwindowtypecolors.LastChangedBy = LastChangedBy;
            uwindowtypecolors.LastChangedDateTime = LastChangedDateTime;

            return uwindowtypecolors;
        }

        /// <summary>
        /// output readable string, override the base class ToString() method
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return "UWindowTypeColorJsonModel";
        }

        /// <summary>
        /// check if the obj equals to the current object
        /// </summary>
        /// <returns></returns>
        public override bool Equals ( object obj )
        {
            // Identity is WINDOWTYPECOLORID alone. Differing colour text does not make two objects
            // unequal.
            return obj != null && obj is UWindowTypeColorJsonModel && ( ( UWindowTypeColorJsonModel ) obj).WINDOWTYPECOLORID == this.WINDOWTYPECOLORID;
        }

        /// <summary>
        /// override GetHashCode so it will work properly with LINQ.Distinct() method
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Must stay in step with Equals, which compares only WINDOWTYPECOLORID.
            return this.WINDOWTYPECOLORID.GetHashCode();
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
        public static List<UWindowTypeColorJsonModel> ToJsonModel ( List<Zenlavo.Model.Common.UWindowTypeColor> models )
        {
            // A null list gives an empty list. Null elements become default-filled entries with id
            // 0. Order and duplicates are kept.
            List<UWindowTypeColorJsonModel> jsonModels = new List<UWindowTypeColorJsonModel>();
            if ( models != null )
            {
                foreach ( Zenlavo.Model.Common.UWindowTypeColor model in models )
                {
                    jsonModels.Add(new UWindowTypeColorJsonModel(model));
                }
            }
            return jsonModels;
        }
    }
}
