using Newtonsoft.Json;
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Simple JSON class for LineGroup
    /// </summary>
    [JsonObject]
    public class LineGroupJsonModel
    {
        #region Constructor
        /// <summary>
        /// JsonConstructor for creating a Default LineGroup
        /// </summary>
        [JsonConstructor]
        private LineGroupJsonModel()
        {
            // Active defaults to true, so JSON that omits the flag yields an active group.
            // ProductCodes starts as an empty list so it can be appended to without a null check.
            SeqNum = 0;
            GroupNumber = 0;
            Description = "";
            Color = "";
            Active = true;
            ProductCodes = new List<string>();
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;

        }

        /// <summary>
        /// Constructor converting a LineGroup to the Simple JSON class
        /// </summary>
        public LineGroupJsonModel(LineGroup linegroup) : this()
        {
            // A null line group leaves the defaults, with an empty ProductCodes list.
            if (linegroup != null)
            {
                SeqNum = linegroup.SeqNum;
                GroupNumber = linegroup.GroupNo;
                Description = linegroup.Description;
                // The stored colour is an integer but is exposed here as a hex string, and
                // GenerateModel converts it back. The two helper calls must stay inverse to each
                // other.
                Color = ColorHelper.IntToHexString(linegroup.Color);
                // The record stores an inactive flag, so it is negated here. GenerateModel negates
                // it again.
                Active = !linegroup.Inactive;

                //Loop through ProductCodes String Array
                if (!string.IsNullOrEmpty(linegroup.Pr_Codes))
                    foreach (string ProductCode in linegroup.Pr_Codes.Split(','))
                        ProductCodes.Add(ProductCode.Trim());

                // Pr_Codes is split on commas and each part trimmed, so "A, B" becomes ["A", "B"].
                // An empty Pr_Codes leaves the list empty.
                InsertedBy = linegroup.InsertedBy;
                InsertedDateTime = linegroup.InsertedDateTime;
                LastChangedBy = linegroup.LastChangedBy;
                LastChangedDateTime = linegroup.LastChangedDateTime;
            }
        }
        #endregion

        #region Simple JSON Properties
        /// <summary>
        /// Sequence Number for LineGroup
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int GroupNumber { get; set; }

        [JsonProperty]
        public string Description { get; set; }

        [JsonProperty]
        public string Color { get; set; }

        [JsonProperty]
        public bool Active { get; set; }

        [JsonProperty]
        public List<string> ProductCodes { get; set; }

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
        /// Generates an LineGroup class using the current properties from this class
        /// </summary>
        /// <returns>LineGroup</returns>
        public LineGroup GenerateModel()
        {
            // The stored record is loaded so that its members not covered by this object survive.
            // If none exists, a new one is created.
            LineGroup model = LineGroup.Get(SeqNum);
            if (model == null)
            {
                model = new LineGroup();
            }

            model.SeqNum = SeqNum;
            model.GroupNo = GroupNumber;
            model.Description = Description;
            model.Color = ColorHelper.HexStringToInt(Color);
            model.Inactive = !Active;
            // Codes are joined with a bare comma and no space, so ["A", "B"] is stored as "A,B". A
            // code that itself contains a comma would split into two codes on the next read.
            model.Pr_Codes = String.Join(",", ProductCodes);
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
            return "LineGroupJsonModel";
        }

        /// <summary>
        /// Equality check override
        /// </summary>
        /// <param name="obj">
        /// LineGroupJsonModel to compare to
        /// </param>
        /// <returns>
        /// Testing if object is the same type and Primary Key equals
        /// </returns>
        public override bool Equals(object obj)
        {
            // Equality rests on SeqNum alone, and all unsaved groups with SeqNum 0 compare equal.
            return obj != null && obj is LineGroupJsonModel && ((LineGroupJsonModel)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// HashCode of unique Primary Key
        /// </summary>
        public override int GetHashCode()
        {
            // This is consistent with Equals: only SeqNum feeds the hash.
            return SeqNum.GetHashCode();
        }
        #endregion

        /// <summary>
        /// Takes a collection of models and converts it to the Simple JSON model collection
        /// </summary>
        /// <param name="models">Model List</param>
        /// <returns>List of Simple JSON LineGroup</returns>
        public static List<LineGroupJsonModel> ToJsonModel(List<LineGroup> models)
        {
            // The result is always a list, and is empty when the input is null.
            List<LineGroupJsonModel> returnList = new List<LineGroupJsonModel>();

            if (models != null)
            {
                foreach (LineGroup LineGroup in models)
                {
                    // Null entries become blank objects, so the output count matches the input
                    // count.
                    returnList.Add(new LineGroupJsonModel(LineGroup));
                }
            }

            return returnList;
        }
    }
}
