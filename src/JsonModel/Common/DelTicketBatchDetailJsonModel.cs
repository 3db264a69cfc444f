namespace Zenlavo.JsonModel.Common
{
    #region
    using Newtonsoft.Json;
    using Zenlavo.Model.Common;
    using System;
    using System.Collections.Generic;
    #endregion
    /// <summary>
    /// (Json Object) Represents DelTicketBatchDetail object table.
    /// </summary>
    [JsonObject]
    public class DelTicketBatchDetailJsonModel
    {
        #region Generated Constructors
        /// <summary>
        /// Newtonsoft.Json calls this private constructor when deserializing, so any property
        /// missing from the JSON keeps the default set here rather than the CLR default.
        /// </summary>
        [JsonConstructor]
        private DelTicketBatchDetailJsonModel()
        {
            // Key fields start at zero. The strings start as empty rather than null, and the
            // timestamps start with no value.
            SeqNum = 0;
            BatchNum = 0;
            CustLineSeqNum = 0;
            InsertedBy = "";
            InsertedDateTime = default(DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(DateTime?);
        }
        /// <summary>
        /// A null record is accepted and gives an object that holds only the defaults from the
        /// private constructor, with SeqNum 0.
        /// </summary>
        public DelTicketBatchDetailJsonModel(DelTicketBatchDetail delticketbatchdetail) : this()
        {
            if (delticketbatchdetail != null)
            {
                SeqNum = delticketbatchdetail.SeqNum;
                BatchNum = delticketbatchdetail.BatchNum;
                CustLineSeqNum = delticketbatchdetail.CustLineSeqNum;
                InsertedBy = delticketbatchdetail.InsertedBy;
                InsertedDateTime = delticketbatchdetail.InsertedDateTime;
                LastChangedBy = delticketbatchdetail.LastChangedBy;
                LastChangedDateTime = delticketbatchdetail.LastChangedDateTime;
            }
        }
        #endregion
        #region Json Model Properties
        /// <summary>
        /// Represents the "SeqNum" (int) in Json Model  for DelTicketBatchDetail object.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }
        /// <summary>
        /// Represents the "BatchNum" (int) in Json Model  for DelTicketBatchDetail object.
        /// </summary>
        [JsonProperty]
        public int BatchNum { get; set; }
        /// <summary>
        /// Represents the "CustLineSeqNum" (int) in Json Model  for DelTicketBatchDetail object.
        /// </summary>
        [JsonProperty]
        public int CustLineSeqNum { get; set; }
        /// <summary>
        /// Represents the "InsertedBy" (string) in Json Model  for DelTicketBatchDetail object.
        /// </summary>
        [JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// Represents the "InsertedDateTime" (DateTime?) in Json Model  for DelTicketBatchDetail object.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        /// <summary>
        /// Represents the "LastChangedBy" (string) in Json Model  for DelTicketBatchDetail object.
        /// </summary>
        [JsonProperty]
        public string LastChangedBy { get; set; }
        /// <summary>
        /// Represents the "LastChangedDateTime" (DateTime?) in Json Model  for DelTicketBatchDetail object.
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        #endregion
        #region Generate Methods
        /// <summary>
        /// Generate the database model object DelTicketBatchDetail based on its current json model properties.
        /// </summary>
        public DelTicketBatchDetail GenerateModel()
        {
            // SeqNum is the lookup key. When a stored record with that key exists it is updated in
            // place, and otherwise a new record is built. All fields are then overwritten, so
            // stored values are replaced even by defaults.
            var model = DelTicketBatchDetail.Get(SeqNum);
            if (model == null)
            {
                model = new DelTicketBatchDetail();
            }
            // The key is written back as well, so a new record gets the same SeqNum that was used
            // for the lookup.
            model.SeqNum = SeqNum;
            model.BatchNum = BatchNum;
            model.CustLineSeqNum = CustLineSeqNum;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            return model;
        }
        #endregion
        #region Conversions
        /// <summary>
        /// To the string to display the header name for DelTicketBatchDetail as a JsonModel object.
        /// </summary>
        public override string ToString()
        {
            // This always returns the fixed type name and never includes any field values.
            return string.Format("DelTicketBatchDetailJsonModel");
        }
        /// <summary>
        /// Overrides the Equals() for DelTicketBatchDetail as a JsonModel object.
        /// </summary>
        /// <returns>true or false</returns>
        public override bool Equals(object obj)
        {
            // Two models are equal when their SeqNum values match, whatever their other fields
            // hold. This means two edits of the same record compare as equal.
            return obj != null && obj is DelTicketBatchDetailJsonModel && ((DelTicketBatchDetailJsonModel)obj).SeqNum == SeqNum;
        }
        /// <summary>
        /// Gets the hashcode to compare for DelTicketBatchDetail as a JsonModel object.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash uses SeqNum only, which keeps it consistent with Equals for use in sets and
            // dictionaries.
            return SeqNum.GetHashCode();
        }
        /// <summary>
        /// Transforms a list of DelTicketBatchDetail model objects to its corresponding JsonModel objects.
        /// </summary>
        public static List<DelTicketBatchDetailJsonModel> ToJsonModel(List<DelTicketBatchDetail> models)
        {
            // A null input list gives an empty list, never null. A null item inside the list gives
            // an object that holds only defaults.
            List<DelTicketBatchDetailJsonModel> jsonModels = new List<DelTicketBatchDetailJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    jsonModels.Add(new DelTicketBatchDetailJsonModel(model));
                }
            }
            return jsonModels;
        }
        #endregion
    }
}
