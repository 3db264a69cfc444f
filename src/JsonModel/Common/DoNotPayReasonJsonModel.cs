namespace Zenlavo.JsonModel.Common
{
    #region
    using Newtonsoft.Json;
    using Zenlavo.Model.Common;
    using System;
    using System.Collections.Generic;
    #endregion
    /// <summary>
    /// (Json Object) Represents DoNotPayReason object table.
    /// </summary>
    [JsonObject]
    public class DoNotPayReasonJsonModel
    {
        #region Generated Constructors
        /// <summary>
        /// Newtonsoft.Json uses this constructor when deserializing, so fields absent from the JSON
        /// keep these defaults.
        /// </summary>
        [JsonConstructor]
        private DoNotPayReasonJsonModel()
        {
            SeqNum = 0;
            Reason = "";
            InsertedBy = "";
            InsertedDateTime = default(DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(DateTime?);
        }
        /// <summary>
        /// A null reason gives an object that holds only defaults, with SeqNum 0 and Reason "".
        /// </summary>
        public DoNotPayReasonJsonModel(DoNotPayReason donotpayreason) : this()
        {
            if (donotpayreason != null)
            {
                SeqNum = donotpayreason.SeqNum;
                Reason = donotpayreason.Reason;
                InsertedBy = donotpayreason.InsertedBy;
                InsertedDateTime = donotpayreason.InsertedDateTime;
                LastChangedBy = donotpayreason.LastChangedBy;
                LastChangedDateTime = donotpayreason.LastChangedDateTime;
            }
        }
        #endregion
        #region Json Model Properties
        /// <summary>
        /// Represents the "SeqNum" (byte) in Json Model  for DoNotPayReason object.
        /// </summary>
        [JsonProperty]
        public byte SeqNum { get; set; }
        /// <summary>
        /// Represents the "Reason" (string) in Json Model  for DoNotPayReason object.
        /// </summary>
        [JsonProperty]
        public string Reason { get; set; }
        /// <summary>
        /// Represents the "InsertedBy" (string) in Json Model  for DoNotPayReason object.
        /// </summary>
        [JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// Represents the "InsertedDateTime" (DateTime?) in Json Model  for DoNotPayReason object.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        /// <summary>
        /// Represents the "LastChangedBy" (string) in Json Model  for DoNotPayReason object.
        /// </summary>
        [JsonProperty]
        public string LastChangedBy { get; set; }
        /// <summary>
        /// Represents the "LastChangedDateTime" (DateTime?) in Json Model  for DoNotPayReason object.
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        #endregion
        #region Generate Methods
        /// <summary>
        /// Generate the database model object DoNotPayReason based on its current json model properties.
        /// </summary>
        public DoNotPayReason GenerateModel()
        {
            // The key here is a byte, so only values from 0 to 255 can be looked up. A matching
            // stored reason is updated, and otherwise a new one is created.
            var model = DoNotPayReason.Get(SeqNum);
            if (model == null)
            {
                model = new DoNotPayReason();
            }
            // The key is written back so a newly created record carries the same SeqNum that was
            // used in the lookup.
            model.SeqNum = SeqNum;
            model.Reason = Reason;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            return model;
        }
        #endregion
        #region Conversions
        /// <summary>
        /// To the string to display the header name for DoNotPayReason as a JsonModel object.
        /// </summary>
        public override string ToString()
        {
            // This returns the fixed type name only.
            return string.Format("DoNotPayReasonJsonModel");
        }
        /// <summary>
        /// Overrides the Equals() for DoNotPayReason as a JsonModel object.
        /// </summary>
        /// <returns>true or false</returns>
        public override bool Equals(object obj)
        {
            // Equality depends on SeqNum alone, and the Reason text is ignored.
            return obj != null && obj is DoNotPayReasonJsonModel && ((DoNotPayReasonJsonModel)obj).SeqNum == SeqNum;
        }
        /// <summary>
        /// Gets the hashcode to compare for DoNotPayReason as a JsonModel object.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash comes from SeqNum alone, which matches Equals.
            return SeqNum.GetHashCode();
        }
        /// <summary>
        /// Transforms a list of DoNotPayReason model objects to its corresponding JsonModel objects.
        /// </summary>
        public static List<DoNotPayReasonJsonModel> ToJsonModel(List<DoNotPayReason> models)
        {
            // A null input gives an empty list rather than null.
            List<DoNotPayReasonJsonModel> jsonModels = new List<DoNotPayReasonJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    jsonModels.Add(new DoNotPayReasonJsonModel(model));
                }
            }
            return jsonModels;
        }
        #endregion
    }
}
