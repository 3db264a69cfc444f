/*
 * Maps an Ethnicity record to and from a six-field JSON shape using Json.NET. The public
 * constructor copies an Ethnicity in, Json.NET builds instances through the private constructor,
 * and GenerateModel writes the values back onto the Ethnicity found by SeqNum or onto a new one.
 * Equality and hashing use SeqNum alone, and ToJsonModel turns a null list into an empty one.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class EthnicityJsonModel
    {
        /// <summary>
        /// These are the defaults for keys missing from the JSON: SeqNum 0, empty strings and null
        /// timestamps. No field uses a custom converter, so the DateTime? values get Json.NET's
        /// default date handling.
        /// </summary>
        [JsonConstructor]
        private EthnicityJsonModel()
        {
            this.SeqNum = 0;
            this.Description = "";
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        public EthnicityJsonModel(Ethnicity ethnicity)
            : this()
        {
            if (ethnicity != null)
            {
                this.SeqNum = ethnicity.SeqNum;
                this.Description = ethnicity.Description;
                this.InsertedBy = ethnicity.InsertedBy;
                this.InsertedDateTime = ethnicity.InsertedDateTime;
                this.LastChangedBy = ethnicity.LastChangedBy;
                this.LastChangedDateTime = ethnicity.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string Description { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Looks up Ethnicity.Get(SeqNum) and creates a new Ethnicity only when that returns null.
        /// It then overwrites all six fields, so a Description absent from the JSON becomes "" on a
        /// stored record.
        /// </summary>
        public Ethnicity GenerateModel()
        {
            var ethnicity = Ethnicity.Get(SeqNum);
            if (ethnicity == null)
            {
                ethnicity = new Ethnicity();
            }
            ethnicity.SeqNum = SeqNum;
            ethnicity.Description = Description;
            ethnicity.InsertedBy = InsertedBy;
            ethnicity.InsertedDateTime = InsertedDateTime;
            ethnicity.LastChangedBy = LastChangedBy;
            ethnicity.LastChangedDateTime = LastChangedDateTime;
            return ethnicity;
        }

        public override string ToString()
        {
            return "EthnicityJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Only SeqNum decides equality, matching GetHashCode below.
            return obj != null && obj is EthnicityJsonModel && ((EthnicityJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        public static List<EthnicityJsonModel> ToJsonModel(List<Ethnicity> models)
        {
            var jsonModels = new List<EthnicityJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    jsonModels.Add(new EthnicityJsonModel(model));
                }
            }
            return jsonModels;
        }
    }
}
