/*
 * Maps LocationHistory rows to JSON and back, keeping the UTC change time as a nullable DateTime
 * rather than formatting it. GenerateModel writes onto the LocationHistory that
 * LocationHistory.Get returns for RowVer, or onto a new one. Equals and GetHashCode use RowVer
 * alone. ToJsonModel converts whole lists through the public constructor.
 */
namespace Zenlavo.JsonModel.Common
{
    #region Using Directives

    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;

    using Zenlavo.Model.Common;

    #endregion

    [JsonObject]
    public class LocationHistoryJsonModel
    {
        #region Properties

        /// <summary>
        /// RowVer is the lookup key for GenerateModel and the sole basis of equality and hashing.
        /// It is a long, and models with no value in it hold 0.
        /// </summary>
        [JsonProperty]
        public long RowVer { get; set; }

        [JsonProperty]
        public string Pr_Code { get; set; }

        [JsonProperty]
        public int InventorySeqNum { get; set; }

        [JsonProperty]
        public string Location { get; set; }

        /// <summary>
        /// Carried as stored, with no local-time conversion, unlike the Clarion model.
        /// </summary>
        [JsonProperty]
        public DateTime? LocationChangeUTCDateTime { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Json.NET creates instances here, then sets only the properties present in the JSON.
        /// Absent ones stay empty, zero or null.
        /// </summary>
        [JsonConstructor]
        private LocationHistoryJsonModel()
        {
            RowVer = 0;
            Pr_Code = "";
            InventorySeqNum = 0;
            Location = "";
            LocationChangeUTCDateTime = null;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// A null locationhistory leaves every default, so RowVer is 0.
        /// </summary>
        public LocationHistoryJsonModel(LocationHistory locationhistory)
            : this()
        {
            if (locationhistory != null)
            {
                RowVer = locationhistory.RowVer;
                Pr_Code = locationhistory.Pr_Code;
                InventorySeqNum = locationhistory.InventorySeqNum;
                Location = locationhistory.Location;
                LocationChangeUTCDateTime = locationhistory.LocationChangeUTCDateTime;
                InsertedBy = locationhistory.InsertedBy;
                InsertedDateTime = locationhistory.InsertedDateTime;
                LastChangedBy = locationhistory.LastChangedBy;
                LastChangedDateTime = locationhistory.LastChangedDateTime;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Starts from the record Get returns for RowVer, or a new one when that is null, then
        /// overwrites all nine properties. An omitted JSON field therefore clears the matching
        /// value on the fetched record, and writing RowVer keeps the key on a new one.
        /// </summary>
        public LocationHistory GenerateModel()
        {
            LocationHistory model = LocationHistory.Get(RowVer);
            if (model == null)
                model = new LocationHistory();
            model.RowVer = RowVer;
            model.Pr_Code = Pr_Code;
            model.InventorySeqNum = InventorySeqNum;
            model.Location = Location;
            model.LocationChangeUTCDateTime = LocationChangeUTCDateTime;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            return model;
        }

        public override string ToString()
        {
            return "LocationHistoryJsonModel";
        }

        /// <summary>
        /// Equality ignores everything but RowVer, so two histories of different locations with the
        /// same RowVer compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is LocationHistoryJsonModel && ((LocationHistoryJsonModel)obj).RowVer == this.RowVer;
        }

        public override int GetHashCode()
        {
            return this.RowVer.GetHashCode();
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// A null list gives an empty list. Order is kept, and null elements become default models.
        /// </summary>
        public static List<LocationHistoryJsonModel> ToJsonModel(List<LocationHistory> models)
        {
            List<LocationHistoryJsonModel> result = new List<LocationHistoryJsonModel>();
            if (models != null)
            {
                foreach (LocationHistory model in models)
                    result.Add(new LocationHistoryJsonModel(model));
            }
            return result;
        }

        #endregion
    }
}
