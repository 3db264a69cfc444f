namespace Zenlavo.JsonModel.Common
{
    #region
    using Newtonsoft.Json;
    using Zenlavo.Model.Common;
    using System;
    using System.Linq;
    using System.Collections.Generic;
    #endregion
    /// <summary>
    /// (Json Object) Represents DiscLevel object table.
    /// </summary>
    [JsonObject]
    public class DiscLevelJsonModel
    {
        #region Generated Constructors
        /// <summary>
        /// Newtonsoft.Json uses this constructor when deserializing. ProductCodes starts as an
        /// empty list, so if the JSON omits it, GenerateModel still has a list to join.
        /// </summary>
        [JsonConstructor]
        private DiscLevelJsonModel()
        {
            SeqNum = 0;
            CustSeqNum = 0;
            // Level is a byte, so its value ranges from 0 to 255.
            Level = 0;
            Description = "";
            Discount = 0;
            ClientDiscount = 0;
            ProductCodes = new List<string>();
            InsertedBy = "";
            InsertedDateTime = default(DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(DateTime?);
        }
        /// <summary>
        /// A null level gives an object that holds only defaults, with SeqNum 0 and an empty
        /// ProductCodes list.
        /// </summary>
        public DiscLevelJsonModel(DiscLevel disclevel) : this()
        {
            if (disclevel != null)
            {
                SeqNum = disclevel.SeqNum;
                CustSeqNum = disclevel.CustSeqNum;
                Level = disclevel.Level;
                Description = disclevel.Description;
                Discount = disclevel.Discount;
                ClientDiscount = disclevel.ClientDiscount;
                // The list reference from the record is assigned directly rather than rebuilt
                // element by element.
                ProductCodes = disclevel.ProductCodes;
                InsertedBy = disclevel.InsertedBy;
                InsertedDateTime = disclevel.InsertedDateTime;
                LastChangedBy = disclevel.LastChangedBy;
                LastChangedDateTime = disclevel.LastChangedDateTime;
            }
        }
        #endregion
        #region Json Model Properties
        /// <summary>
        /// Represents the "SeqNum" (int) in Json Model  for DiscLevel object.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }
        /// <summary>
        /// Represents the "CustSeqNum" (int) in Json Model  for DiscLevel object.
        /// </summary>
        [JsonProperty]
        public int CustSeqNum { get; set; }
        /// <summary>
        /// Represents the "Level" (byte) in Json Model  for DiscLevel object.
        /// </summary>
        [JsonProperty]
        public byte Level { get; set; }
        /// <summary>
        /// Represents the "Description" (string) in Json Model  for DiscLevel object.
        /// </summary>
        [JsonProperty]
        public string Description { get; set; }
        /// <summary>
        /// Represents the "Discount" (double) in Json Model  for DiscLevel object.
        /// </summary>
        [JsonProperty]
        public double Discount { get; set; }
        /// <summary>
        /// Represents the "ClientDiscount" (double) in Json Model  for DiscLevel object.
        /// </summary>
        [JsonProperty]
        public double ClientDiscount { get; set; }
        /// <summary>
        /// Represents the "ProductCodes" (List) in Json Model  for DiscLevel object.
        /// </summary>
        [JsonProperty]
        public List<string> ProductCodes { get; set; }
        /// <summary>
        /// Represents the "InsertedBy" (string) in Json Model  for DiscLevel object.
        /// </summary>
        [JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// Represents the "InsertedDateTime" (DateTime?) in Json Model  for DiscLevel object.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        /// <summary>
        /// Represents the "LastChangedBy" (string) in Json Model  for DiscLevel object.
        /// </summary>
        [JsonProperty]
        public string LastChangedBy { get; set; }
        /// <summary>
        /// Represents the "LastChangedDateTime" (DateTime?) in Json Model  for DiscLevel object.
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        #endregion
        #region Generate Methods
        /// <summary>
        /// Generate the database model object DiscLevel based on its current json model properties.
        /// </summary>
        public DiscLevel GenerateModel()
        {
            // SeqNum is the lookup key. A stored level with that key is updated, and otherwise a
            // new one is built. Every field is overwritten from this object.
            var model = DiscLevel.Get(SeqNum);
            if (model == null)
            {
                model = new DiscLevel();
            }
            model.SeqNum = SeqNum;
            model.CustSeqNum = CustSeqNum;
            model.Level = Level;
            model.Description = Description;
            model.Discount = Discount;
            model.ClientDiscount = ClientDiscount;
            // The codes are concatenated with no separator. For example, ["A1","B2"] becomes
            // "A1B2", and an empty or null list becomes "".
            model.CodeStr = string.Join("", ProductCodes ?? Enumerable.Empty<string>());
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            return model;
        }
        #endregion
        #region Conversions
        /// <summary>
        /// To the string to display the header name for DiscLevel as a JsonModel object.
        /// </summary>
        public override string ToString()
        {
            // This returns the fixed type name only.
            return string.Format("DiscLevelJsonModel");
        }
        /// <summary>
        /// Overrides the Equals() for DiscLevel as a JsonModel object.
        /// </summary>
        /// <returns>true or false</returns>
        public override bool Equals(object obj)
        {
            // Equality depends on SeqNum alone, and Description, Discount and the codes are
            // ignored.
            return obj != null && obj is DiscLevelJsonModel && ((DiscLevelJsonModel)obj).SeqNum == SeqNum;
        }
        /// <summary>
        /// Gets the hashcode to compare for DiscLevel as a JsonModel object.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash comes from SeqNum alone, which is consistent with Equals.
            return SeqNum.GetHashCode();
        }
        /// <summary>
        /// Transforms a list of DiscLevel model objects to its corresponding JsonModel objects.
        /// </summary>
        public static List<DiscLevelJsonModel> ToJsonModel(List<DiscLevel> models)
        {
            // A null input gives an empty list rather than null.
            List<DiscLevelJsonModel> jsonModels = new List<DiscLevelJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    jsonModels.Add(new DiscLevelJsonModel(model));
                }
            }
            return jsonModels;
        }
        #endregion
    }
}
