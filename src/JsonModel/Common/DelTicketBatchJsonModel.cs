namespace Zenlavo.JsonModel.Common
{
    #region
    using Newtonsoft.Json;
    using Zenlavo.Model.Common;
    using System;
    using System.Collections.Generic;
    #endregion
    /// <summary>
    /// (Json Object) Represents DelTicketBatch object table.
    /// </summary>
    [JsonObject]
    public class DelTicketBatchJsonModel
    {
        #region Generated Constructors
        /// <summary>
        /// Newtonsoft.Json uses this constructor when deserializing, so any field absent from the
        /// JSON keeps the default set here.
        /// </summary>
        [JsonConstructor]
        private DelTicketBatchJsonModel()
        {
            BatchNum = 0;
            InsertedBy = "";
            InsertedDateTime = default(DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(DateTime?);
            // Scanned is a byte, so its value ranges from 0 to 255, and it starts at 0.
            Scanned = 0;
        }
        /// <summary>
        /// A null batch gives an object that holds only defaults, with BatchNum 0.
        /// </summary>
        public DelTicketBatchJsonModel(DelTicketBatch delticketbatch) : this()
        {
            if (delticketbatch != null)
            {
                BatchNum = delticketbatch.BatchNum;
                InsertedBy = delticketbatch.InsertedBy;
                InsertedDateTime = delticketbatch.InsertedDateTime;
                LastChangedBy = delticketbatch.LastChangedBy;
                LastChangedDateTime = delticketbatch.LastChangedDateTime;
                Scanned = delticketbatch.Scanned;
            }
        }
        #endregion
        #region Json Model Properties
        /// <summary>
        /// Represents the "BatchNum" (int) in Json Model  for DelTicketBatch object.
        /// </summary>
        [JsonProperty]
        public int BatchNum { get; set; }
        /// <summary>
        /// Represents the "InsertedBy" (string) in Json Model  for DelTicketBatch object.
        /// </summary>
        [JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// Represents the "InsertedDateTime" (DateTime?) in Json Model  for DelTicketBatch object.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        /// <summary>
        /// Represents the "LastChangedBy" (string) in Json Model  for DelTicketBatch object.
        /// </summary>
        [JsonProperty]
        public string LastChangedBy { get; set; }
        /// <summary>
        /// Represents the "LastChangedDateTime" (DateTime?) in Json Model  for DelTicketBatch object.
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        /// <summary>
        /// Represents the "Scanned" (byte) in Json Model  for DelTicketBatch object.
        /// </summary>
        [JsonProperty]
        public byte Scanned { get; set; }
        #endregion
        #region Generate Methods
        /// <summary>
        /// Generate the database model object DelTicketBatch based on its current json model properties.
        /// </summary>
        public DelTicketBatch GenerateModel()
        {
            // BatchNum is the lookup key. When a stored batch with that key exists it is updated,
            // and otherwise a new one is created. Every field is then overwritten from this
            // object.
            var model = DelTicketBatch.Get(BatchNum);
            if (model == null)
            {
                model = new DelTicketBatch();
            }
            model.BatchNum = BatchNum;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            model.Scanned = Scanned;
            return model;
        }
        #endregion
        #region Conversions
        /// <summary>
        /// To the string to display the header name for DelTicketBatch as a JsonModel object.
        /// </summary>
        public override string ToString()
        {
            // This returns the fixed type name only.
            return string.Format("DelTicketBatchJsonModel");
        }
        /// <summary>
        /// Overrides the Equals() for DelTicketBatch as a JsonModel object.
        /// </summary>
        /// <returns>true or false</returns>
        public override bool Equals(object obj)
        {
            // Equality depends on BatchNum alone, and other fields are ignored.
            return obj != null && obj is DelTicketBatchJsonModel && ((DelTicketBatchJsonModel)obj).BatchNum == BatchNum;
        }
        /// <summary>
        /// Gets the hashcode to compare for DelTicketBatch as a JsonModel object.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash comes from BatchNum alone, which matches Equals.
            return BatchNum.GetHashCode();
        }
        /// <summary>
        /// Transforms a list of DelTicketBatch model objects to its corresponding JsonModel objects.
        /// </summary>
        public static List<DelTicketBatchJsonModel> ToJsonModel(List<DelTicketBatch> models)
        {
            // A null input gives an empty list rather than null.
            List<DelTicketBatchJsonModel> jsonModels = new List<DelTicketBatchJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    jsonModels.Add(new DelTicketBatchJsonModel(model));
                }
            }
            return jsonModels;
        }
        #endregion
    }
}
