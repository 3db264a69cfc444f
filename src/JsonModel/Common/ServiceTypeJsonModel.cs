using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Simple JSON class for ServiceType
    /// </summary>
    [JsonObject]
    public class ServiceTypeJsonModel
    {
        #region Constructor
        /// <summary>
        /// JsonConstructor for creating a Default ServiceType
        /// </summary>
        [JsonConstructor]
        private ServiceTypeJsonModel()
        {
            SeqNum = 0;
            Description = "";
            // Active defaults to true, so a JSON body without the flag describes an active service
            // type.
            Active = true;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Constructor converting a ServiceType to the Simple JSON class
        /// </summary>
        public ServiceTypeJsonModel(ServiceType servicetype) : this()
        {
            // A null service type yields the blank defaults with SeqNum 0.
            if (servicetype != null)
            {
                SeqNum = servicetype.SeqNum;
                Description = servicetype.Description;
                // The record keeps an inactive flag, so it is inverted for the JSON form and
                // inverted back in GenerateModel.
                Active = !servicetype.Inactive;
                InsertedBy = servicetype.InsertedBy;
                InsertedDateTime = servicetype.InsertedDateTime;
                LastChangedBy = servicetype.LastChangedBy;
                LastChangedDateTime = servicetype.LastChangedDateTime;
            }
        }
        #endregion

        #region Simple JSON Properties
        /// <summary>
        /// Sequence Number for ServiceType
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string Description { get; set; }

        [JsonProperty]
        public bool Active { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        #endregion

        #region Model Conversions
        /// <summary>
        /// Generates an ServiceType class using the current properties from this class
        /// </summary>
        /// <returns>ServiceType</returns>
        public ServiceType GenerateModel()
        {
            // The existing record is fetched by SeqNum so that members this object does not carry
            // keep their stored values. A missing record gives a fresh instance.
            ServiceType model = ServiceType.Get(SeqNum);
            if (model == null)
            {
                model = new ServiceType();
            }

            // The audit fields are copied from this object as well, so they overwrite what was
            // stored.
            model.SeqNum = SeqNum;
            model.Description = Description;
            model.Inactive = !Active;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }
        #endregion

        #region Object Overrides
        /// <summary>
        /// Returns the name of this class
        /// </summary>
        public override string ToString()
        {
            return "ServiceTypeJsonModel";
        }

        /// <summary>
        /// Equality check override
        /// </summary>
        /// <param name="obj">
        /// ServiceTypeJsonModel to compare to
        /// </param>
        /// <returns>
        /// Testing if object is the same type and Primary Key equals
        /// </returns>
        public override bool Equals(object obj)
        {
            // Only SeqNum is compared, so differing descriptions with the same key still count as
            // equal.
            return obj != null && obj is ServiceTypeJsonModel && ((ServiceTypeJsonModel)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// HashCode of unique Primary Key
        /// </summary>
        public override int GetHashCode()
        {
            // This matches Equals by hashing only the key.
            return SeqNum.GetHashCode();
        }
        #endregion

        /// <summary>
        /// Takes a collection of models and converts it to the Simple JSON model collection
        /// </summary>
        /// <param name="models">Model List</param>
        /// <returns>List of Simple JSON ServiceType</returns>
        public static List<ServiceTypeJsonModel> ToJsonModel(List<ServiceType> models)
        {
            // Callers always get a list back, which is empty for null input.
            List<ServiceTypeJsonModel> returnList = new List<ServiceTypeJsonModel>();

            if (models != null)
            {
                foreach (ServiceType ServiceType in models)
                {
                    // A null element still produces a default entry in the output.
                    returnList.Add(new ServiceTypeJsonModel(ServiceType));
                }
            }

            return returnList;
        }
    }
}
