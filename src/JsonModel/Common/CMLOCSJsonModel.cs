/*
 * Carries a CMLOCS location record across JSON. The public constructor copies a model's key,
 * location text, creation and audit fields into serializable properties. GenerateModel copies them
 * all back onto the model Get returns for LocationID, or onto a new one when Get returns null.
 * Defaults from the private constructor cover fields missing from the JSON and a null model.
 * Equality and hashing use LocationID only.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class CMLOCSJsonModel
    {
        /// <summary>
        /// Called by Json.NET during deserialization; properties the JSON omits keep these
        /// defaults.
        /// </summary>
        [JsonConstructor]
        private CMLOCSJsonModel()
        {
            LocationID = 0;
            DateCreated = null;
            CreatedBy = "";
            Location = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// A null model leaves every default in place, so the result has LocationID 0.
        /// </summary>
        public CMLOCSJsonModel(Model.Common.CMLOCS cmlocs) : this()
        {
            if (cmlocs != null)
            {
                LocationID = cmlocs.LocationID;
                DateCreated = cmlocs.DateCreated;
                CreatedBy = cmlocs.CreatedBy;
                Location = cmlocs.Location;
                InsertedBy = cmlocs.InsertedBy;
                InsertedDateTime = cmlocs.InsertedDateTime;
                LastChangedBy = cmlocs.LastChangedBy;
                LastChangedDateTime = cmlocs.LastChangedDateTime;
            }
        }

        #region Properties

        [JsonProperty]
        public int LocationID { get; set; }
        /// <summary>
        /// Only DateCreated uses ZenlavoDateConverter; the two audit timestamps rely on Json.NET's
        /// DateTime handling.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateCreated { get; set; }
        [JsonProperty]
        public string CreatedBy { get; set; }
        [JsonProperty]
        public string Location { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        #endregion Properties

        #region Member Functions


        /// <summary>
        /// Fields are assigned onto whatever Get returns for LocationID, so model members not
        /// listed below keep that record's values.
        /// </summary>
        public Model.Common.CMLOCS GenerateModel()
        {
            Model.Common.CMLOCS cmlocs = Model.Common.CMLOCS.Get(LocationID);

            if (cmlocs == null)
            {
                cmlocs = new Model.Common.CMLOCS();
            }

            // The key is written explicitly so a model created in the null branch is keyed by
            // LocationID.
            cmlocs.LocationID = LocationID;
            cmlocs.DateCreated = DateCreated;
            cmlocs.CreatedBy = CreatedBy;
            cmlocs.Location = Location;
            cmlocs.InsertedBy = InsertedBy;
            cmlocs.InsertedDateTime = InsertedDateTime;
            cmlocs.LastChangedBy = LastChangedBy;
            cmlocs.LastChangedDateTime = LastChangedDateTime;

            return cmlocs;
        }

        public override string ToString()
        {
            return "CMLOCSJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Instances with the same LocationID are equal even when Location differs, which
            // matches GetHashCode's use of the same key.
            return obj != null
                && obj is CMLOCSJsonModel
                && ((CMLOCSJsonModel)obj).LocationID == LocationID;
        }

        public override int GetHashCode()
        {
            return LocationID.GetHashCode();
        }

        #endregion Member Functions

        #region Static Functions

        /// <summary>
        /// Null input gives an empty list; each element, null included, maps to one entry in order.
        /// </summary>
        public static List<CMLOCSJsonModel> ToJsonModel(List<Model.Common.CMLOCS> models)
        {
            List<CMLOCSJsonModel> jsonModels = new List<CMLOCSJsonModel>();

            if (models != null)
            {
                foreach (Model.Common.CMLOCS model in models)
                {
                    jsonModels.Add(new CMLOCSJsonModel(model));
                }
            }

            return jsonModels;
        }

        #endregion Static Functions
    }
}
