using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Represents an Area Floor / VertMar name per location (e.g., "Floor", "VertMar")
    /// </summary>
    [JsonObject]
    public class TAreaNameJsonModel
    {
        /// <summary>
        /// Json.NET calls this private constructor, so an Area missing from the JSON comes through
        /// as empty text and AreaID as 0.
        /// </summary>
        [JsonConstructor]
        private TAreaNameJsonModel()
        {
            AreaID = 0;
            Area = "";
            UnusedString = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// A null area name leaves the defaults, with AreaID 0.
        /// </summary>
        public TAreaNameJsonModel(Zenlavo.Model.Common.TAreaName tareaname) : this()
        {
            if (tareaname != null)
            {
                AreaID = tareaname.AreaID;
                Area = tareaname.Area;
                UnusedString = tareaname.UnusedString;
                InsertedBy = tareaname.InsertedBy;
                InsertedDateTime = tareaname.InsertedDateTime;
                LastChangedBy = tareaname.LastChangedBy;
                LastChangedDateTime = tareaname.LastChangedDateTime;
            }
        }

        /// <summary>
        /// Seq Num Identifier
        /// </summary>
        [JsonProperty]
        public int AreaID { get; set; }
        [JsonProperty]
        public String Area { get; set; }
        [JsonProperty]
        public String UnusedString { get; set; }
        /// <summary>
        /// User name of the person who inserted this record
        /// </summary>
        [JsonProperty]
        public String InsertedBy { get; set; }
        /// <summary>
        /// Date and Time the record was inserted
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        /// <summary>
        /// User name of the person who last edited this record
        /// </summary>
        [JsonProperty]
        public String LastChangedBy { get; set; }
        /// <summary>
        /// Date and Time the record was last changed (could be inserted datetime)
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Generates a Model for this Json Model
        /// </summary>
        public Zenlavo.Model.Common.TAreaName GenerateModel()
        {
            // AreaID is the lookup key. A stored area is updated in place, otherwise a new one is
            // created.
            Zenlavo.Model.Common.TAreaName model = Zenlavo.Model.Common.TAreaName.Get(this.AreaID);
            if (model == null)
            {
                 model = new Zenlavo.Model.Common.TAreaName();
            }
            model.AreaID = AreaID;
            model.Area = Area;
            // UnusedString is still carried both ways, so it stays in the JSON and is written to
            // the stored record.
            model.UnusedString = UnusedString;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            return "TAreaNameJsonModel";
        }

        /// <summary>
        /// Equality and hashing use AreaID only, so different Area text with the same AreaID
        /// compares equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null
                 && obj is TAreaNameJsonModel
                 && (((TAreaNameJsonModel)obj).AreaID == this.AreaID);
        }

        public override int GetHashCode()
        {
            return AreaID.GetHashCode();
        }

        /// <summary>
        /// Converts a list of Models into a list of Json Models
        /// </summary>
        public static List<TAreaNameJsonModel> ToJsonModel(List<Zenlavo.Model.Common.TAreaName> models)
        {
            // Returns an empty list for null input, never null.
            List<TAreaNameJsonModel> jsonModels = new List<TAreaNameJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.TAreaName m in models)
                {
                    jsonModels.Add(new TAreaNameJsonModel(m));
                }
            }
            return jsonModels;
        }
    }
}
