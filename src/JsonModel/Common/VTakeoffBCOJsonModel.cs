/*
 * Moves a takeoff BCO link record between the Zenlavo.Model.Common.VTakeoffBCO domain object and
 * JSON, following the same pattern as the other JSON models. Data flows out through the copying
 * constructor or ToJsonModel. It flows back in through GenerateModel, which fetches the stored
 * object by FlexID or creates one, then overwrites every field. FlexID is the sole identity for
 * Equals, GetHashCode and that lookup.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class VTakeoffBCOJsonModel
    {
        #region 构造函数
        /// <summary>
        /// Json.NET uses this private constructor. Fields absent from the JSON stay at these
        /// empty-string, zero or null values, and GenerateModel copies them onto the domain object.
        /// </summary>
        [JsonConstructor]
        private VTakeoffBCOJsonModel()
        {
            FlexID = 0;
            ProjectID = 0;
            PlanID = 0;
            BCOTakeoffID = 0;
            BCOArea = "";
            RelatedTakeoffID = 0;
            RelatedArea = "";
            UnusedString = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }
        /// <summary>
        /// Chaining to this() means a null argument produces an all-default instance whose FlexID
        /// is 0, instead of an exception.
        /// </summary>
        public VTakeoffBCOJsonModel(Zenlavo.Model.Common.VTakeoffBCO vtakeoffbco) : this()
        {
            if (vtakeoffbco != null)
            {
                this.FlexID = vtakeoffbco.FlexID;
                this.ProjectID = vtakeoffbco.ProjectID;
                this.PlanID = vtakeoffbco.PlanID;
                this.BCOTakeoffID = vtakeoffbco.BCOTakeoffID;
                this.BCOArea = vtakeoffbco.BCOArea;
                this.RelatedTakeoffID = vtakeoffbco.RelatedTakeoffID;
                this.RelatedArea = vtakeoffbco.RelatedArea;
                this.UnusedString = vtakeoffbco.UnusedString;
                this.InsertedBy = vtakeoffbco.InsertedBy;
                this.InsertedDateTime = vtakeoffbco.InsertedDateTime;
                this.LastChangedBy = vtakeoffbco.LastChangedBy;
                this.LastChangedDateTime = vtakeoffbco.LastChangedDateTime;
            }
        }

        #endregion
        #region JSON属性
        [JsonProperty]
        public int FlexID { get; set; }
        [JsonProperty]
        public int ProjectID { get; set; }
        [JsonProperty]
        public int PlanID { get; set; }
        [JsonProperty]
        public int BCOTakeoffID { get; set; }
        [JsonProperty]
        public string BCOArea { get; set; }
        [JsonProperty]
        public int RelatedTakeoffID { get; set; }
        [JsonProperty]
        public string RelatedArea { get; set; }
        [JsonProperty]
        public string UnusedString { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }


        #endregion
        #region 生成Model 对象
        /// <summary>
        /// If Get finds nothing for FlexID, a new blank object is filled in. The result is returned
        /// unsaved.
        /// </summary>
        public Zenlavo.Model.Common.VTakeoffBCO GenerateModel()
        {
            Zenlavo.Model.Common.VTakeoffBCO t = Zenlavo.Model.Common.VTakeoffBCO.Get(this.FlexID);
            if (t == null)
            {
                t = new Zenlavo.Model.Common.VTakeoffBCO();
            }

            // All fields are overwritten, including the audit ones. A partial JSON payload
            // therefore blanks the fields it leaves out.
            t.FlexID = this.FlexID;
            t.ProjectID = this.ProjectID;
            t.PlanID = this.PlanID;
            t.BCOTakeoffID = this.BCOTakeoffID;
            t.BCOArea = this.BCOArea;
            t.RelatedTakeoffID = this.RelatedTakeoffID;
            t.RelatedArea = this.RelatedArea;
            t.UnusedString = this.UnusedString;
            t.InsertedBy = this.InsertedBy;
            t.InsertedDateTime = this.InsertedDateTime;
            t.LastChangedBy = this.LastChangedBy;
            t.LastChangedDateTime = this.LastChangedDateTime;

            return t;
        }

        #endregion

        public override string ToString()
        {
            return "VTakeoffBCOJsonModel";
        }
        /// <summary>
        /// Only FlexID is compared. Two instances linking different takeoffs but sharing a FlexID,
        /// such as 0, count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is VTakeoffBCOJsonModel))
                return false;
            else
                return ((VTakeoffBCOJsonModel)obj).FlexID == this.FlexID;
        }
        /// <summary>
        /// Uses FlexID alone, matching Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.FlexID.GetHashCode();
        }
        /// <summary>
        /// Returns an empty list for null input and preserves order. Null elements become default
        /// entries.
        /// </summary>
        public static List<VTakeoffBCOJsonModel> ToJsonModel(List<Zenlavo.Model.Common.VTakeoffBCO> models)
        {
            List<VTakeoffBCOJsonModel> result = new List<VTakeoffBCOJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    result.Add(new VTakeoffBCOJsonModel(model));
                }
            }
            return result;
        }
    }
}
