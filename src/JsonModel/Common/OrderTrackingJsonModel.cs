/*
 * Carries one tracking record between Zenlavo.Model.Common.OrderTracking and JSON. Unlike the
 * integer-keyed models beside it, the key here is the string TrackID. GenerateModel looks the
 * record up by TrackID, and equality and hashing compare TrackID. The public constructor copies
 * from a model, and Json.NET builds instances through the private constructor. The date and time
 * parts go through their own converters.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class OrderTrackingJsonModel
    {
        /// <summary>
        /// Any key missing from the JSON keeps these defaults. A payload without TrackID still has
        /// TrackID "", and the byte and int codes are 0.
        /// </summary>
        [JsonConstructor]
        private OrderTrackingJsonModel()
        {
            TrackID = "";
            DateCreated = null;
            TimeCreated = null;
            Type = 0;
            Source = 0;
            SourceTable = 0;
            SourceID = 0;
            SourceDescription = "";
            SourceMachineName = "";
            SourceUserName = "";
            Destination = 0;
            DestinationTable = 0;
            DestinationID = 0;
            DestinationDescription = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        #region Constructors

        /// <summary>
        /// this() runs first, so a null model leaves every default in place. A model with a null
        /// TrackID copies that null over the "" default.
        /// </summary>
        public OrderTrackingJsonModel(Zenlavo.Model.Common.OrderTracking ordertracking)
            : this()
        {
            if (ordertracking != null)
            {
                TrackID = ordertracking.TrackID;
                DateCreated = ordertracking.DateCreated;
                TimeCreated = ordertracking.TimeCreated;
                Type = ordertracking.Type;
                Source = ordertracking.Source;
                SourceTable = ordertracking.SourceTable;
                SourceID = ordertracking.SourceID;
                SourceDescription = ordertracking.SourceDescription;
                SourceMachineName = ordertracking.SourceMachineName;
                SourceUserName = ordertracking.SourceUserName;
                Destination = ordertracking.Destination;
                DestinationTable = ordertracking.DestinationTable;
                DestinationID = ordertracking.DestinationID;
                DestinationDescription = ordertracking.DestinationDescription;
                InsertedBy = ordertracking.InsertedBy;
                InsertedDateTime = ordertracking.InsertedDateTime;
                LastChangedBy = ordertracking.LastChangedBy;
                LastChangedDateTime = ordertracking.LastChangedDateTime;
            }
        }

        #endregion //Constructors

        #region Properties

        [JsonProperty]
        public string TrackID
        {
            get;
            set;
        }

        /// <summary>
        /// Serialized with ZenlavoDateConverter. TimeCreated below uses ZenlavoTimeConverter, so
        /// the date and time of creation are held as two separate values.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date DateCreated
        {
            get;
            set;
        }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Zenlavo.Model.Types.Time TimeCreated
        {
            get;
            set;
        }

        /// <summary>
        /// This is byte-typed like the other source and destination codes, so each holds only 0 to
        /// 255.
        /// </summary>
        [JsonProperty]
        public byte Type
        {
            get;
            set;
        }

        [JsonProperty]
        public byte Source
        {
            get;
            set;
        }

        [JsonProperty]
        public byte SourceTable
        {
            get;
            set;
        }

        [JsonProperty]
        public int SourceID
        {
            get;
            set;
        }

        [JsonProperty]
        public string SourceDescription
        {
            get;
            set;
        }

        [JsonProperty]
        public string SourceMachineName
        {
            get;
            set;
        }

        [JsonProperty]
        public string SourceUserName
        {
            get;
            set;
        }

        [JsonProperty]
        public byte Destination
        {
            get;
            set;
        }

        [JsonProperty]
        public byte DestinationTable
        {
            get;
            set;
        }

        [JsonProperty]
        public int DestinationID
        {
            get;
            set;
        }

        [JsonProperty]
        public string DestinationDescription
        {
            get;
            set;
        }

        [JsonProperty]
        public string InsertedBy
        {
            get;
            set;
        }

        [JsonProperty]
        public System.Nullable<System.DateTime> InsertedDateTime
        {
            get;
            set;
        }

        [JsonProperty]
        public string LastChangedBy
        {
            get;
            set;
        }

        [JsonProperty]
        public System.Nullable<System.DateTime> LastChangedDateTime
        {
            get;
            set;
        }


        #endregion //Properties

        #region Methods

        /// <summary>
        /// Every property is written onto the target, so fields left out of the JSON replace stored
        /// values with the defaults. For example, a missing SourceMachineName becomes "".
        /// </summary>
        public Zenlavo.Model.Common.OrderTracking GenerateModel()
        {
            // The lookup uses TrackID rather than a sequence number. When nothing is found, a new
            // OrderTracking is filled with the same values, so the result is not null.
            Zenlavo.Model.Common.OrderTracking ordertracking = Zenlavo.Model.Common.OrderTracking.Get(TrackID);

            if (ordertracking == null)
                ordertracking = new Zenlavo.Model.Common.OrderTracking();

            ordertracking.TrackID = TrackID;
            ordertracking.DateCreated = DateCreated;
            ordertracking.TimeCreated = TimeCreated;
            ordertracking.Type = Type;
            ordertracking.Source = Source;
            ordertracking.SourceTable = SourceTable;
            ordertracking.SourceID = SourceID;
            ordertracking.SourceDescription = SourceDescription;
            ordertracking.SourceMachineName = SourceMachineName;
            ordertracking.SourceUserName = SourceUserName;
            ordertracking.Destination = Destination;
            ordertracking.DestinationTable = DestinationTable;
            ordertracking.DestinationID = DestinationID;
            ordertracking.DestinationDescription = DestinationDescription;
            ordertracking.InsertedBy = InsertedBy;
            ordertracking.InsertedDateTime = InsertedDateTime;
            ordertracking.LastChangedBy = LastChangedBy;
            ordertracking.LastChangedDateTime = LastChangedDateTime;

            return ordertracking;
        }

        /// <summary>
        /// Returns the constant type name, not the record's values.
        /// </summary>
        public override string ToString()
        {
            return "OrderTrackingJsonModel";
        }

        /// <summary>
        /// Define equality for object OR((TrackID = otherTrackID))
        /// </summary>
        public override bool Equals(object obj)
        {
            // The string == operator compares exact, case-sensitive characters. So "A17" and "a17"
            // are different records, while two instances with "A17" are equal whatever their other
            // fields hold.
            return (obj != null && obj is OrderTrackingJsonModel && ((OrderTrackingJsonModel)obj).TrackID == TrackID);
        }

        public override int GetHashCode()
        {
            // Uses the string hash of TrackID, so instances that Equals treats as equal share a
            // hash code.
            return TrackID.GetHashCode();
        }

        /// <summary>
        /// Convert a list of OrderTracking Models to a list of OrderTracking JsonModels
        /// </summary>
        /// <param name="models">List of OrderTracking Models to convert</param>
        public static List<OrderTrackingJsonModel> ToJsonModel(List<Zenlavo.Model.Common.OrderTracking> models)
        {
            List<OrderTrackingJsonModel> jsonModels = new List<OrderTrackingJsonModel>();

            // Null input gives an empty list, and a null element gives a default instance whose
            // TrackID is "".
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.OrderTracking model in models)
                {
                    jsonModels.Add(new OrderTrackingJsonModel(model));
                }
            }

            return jsonModels;
        }

        #endregion //Methods

    }
}
