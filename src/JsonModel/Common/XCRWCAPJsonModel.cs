/*
 * Moves an XCRWCAP record between its domain type and a JSON shape for Newtonsoft.Json. The
 * constructor and ToJsonModel copy domain data out. GenerateModel finds the stored record by
 * CrewCapID, or creates one, and writes the JSON values back onto it. CrewCapID is the only field
 * used for equality and hashing, so it must be set for a round trip to reach the same record.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class XCRWCAPJsonModel
    {

        #region Constructors

        /// <summary>
        /// Json.NET builds instances through this private constructor. The defaults set here (0 for
        /// numbers, empty strings, null dates) survive for any property the JSON omits.
        /// </summary>
        [JsonConstructor]
        private XCRWCAPJsonModel() {
            CrewCapID = 0;
            CrewName = "";
            MaterialType = "";
            SkillLevel = "";
            DailyLimit = 0;
            DailyJobs = 0;
            Unused = "";
            InsertedBy = "";
            InsertedDateTime =null;
            LastChangedBy = "";
            LastChangedDateTime =null;
        }

        /// <summary>
        /// Because this() runs first, a null xcrwcap leaves every field at its default instead of
        /// failing. A non-null one has all eleven fields copied across.
        /// </summary>
        public XCRWCAPJsonModel(XCRWCAP xcrwcap)
            : this()
        {
            if (xcrwcap != null)
            {
                this.CrewCapID = xcrwcap.CrewCapID;
                this.CrewName = xcrwcap.CrewName;
                this.MaterialType = xcrwcap.MaterialType;
                this.SkillLevel = xcrwcap.SkillLevel;
                this.DailyLimit = xcrwcap.DailyLimit;
                this.DailyJobs = xcrwcap.DailyJobs;
                this.Unused = xcrwcap.Unused;
                this.InsertedBy = xcrwcap.InsertedBy;
                this.InsertedDateTime = xcrwcap.InsertedDateTime;
                this.LastChangedBy = xcrwcap.LastChangedBy;
                this.LastChangedDateTime = xcrwcap.LastChangedDateTime;
            }
        }

        #endregion

        #region Accessors

        [JsonProperty]
        public int CrewCapID { get; set; }

        [JsonProperty]
        public string  CrewName { get; set; }

        [JsonProperty]
        public string  MaterialType { get; set; }

        [JsonProperty]
        public string  SkillLevel { get; set; }

        /// <summary>
        /// DailyLimit and DailyJobs are doubles on both sides, so fractional values pass through
        /// without rounding.
        /// </summary>
        [JsonProperty]
        public double DailyLimit { get; set; }

        [JsonProperty]
        public double DailyJobs { get; set; }

        [JsonProperty]
        public string  Unused { get; set; }

        [JsonProperty]
        public string  InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string  LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        #endregion

        #region functions

        public XCRWCAP GenerateModel()
        {
            // When CrewCapID matches an existing record, that record is loaded and then changed.
            // When Get returns null, a fresh XCRWCAP gets every field, including CrewCapID, from
            // this object.
            var model = Model.Common.XCRWCAP.Get(this.CrewCapID);
            if (model == null)
            {
                model = new Model.Common.XCRWCAP();
            }
            model.CrewCapID = this.CrewCapID;
            model.CrewName = this.CrewName;
            model.MaterialType = this.MaterialType;
            model.SkillLevel = this.SkillLevel;
            model.DailyLimit = this.DailyLimit;
            model.DailyJobs = this.DailyJobs;
            model.Unused = this.Unused;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            return model;
        }

        /// <summary>
        /// Gives the constant type name; no field values appear in the string.
        /// </summary>
        public override string ToString()
        {
            return "XCRWCAPJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Equality rests on CrewCapID alone. Two models with CrewCapID 12 but different
            // CrewName are equal, and GetHashCode returns the same key's hash so sets and
            // dictionaries treat them as one entry.
            return obj != null && obj is XCRWCAPJsonModel && ((XCRWCAPJsonModel)obj).CrewCapID == CrewCapID;
        }

        public override int GetHashCode()
        {
            return CrewCapID.GetHashCode();
        }

        /// <summary>
        /// A null input returns an empty list. Otherwise the output keeps the input's order and
        /// count, and any null item turns into a model holding only the defaults.
        /// </summary>
        public static List<XCRWCAPJsonModel> ToJsonModel(List<XCRWCAP> models)
        {
            var list = new List<XCRWCAPJsonModel>();
            if (models != null){
                foreach (var item in models)
                {
                    list.Add(new XCRWCAPJsonModel(item));
                }
            }
            return list;
        }
        #endregion
        

        
    }
}
