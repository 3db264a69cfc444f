/*
 * Carries a UK_County record to and from JSON through Newtonsoft.Json. The private constructor
 * serves deserialization and the public one copies a UK_County. GenerateModel writes the values
 * back onto the record found by SeqNum, or onto a new one, and ToJsonModel maps lists. Equality
 * and hashing use SeqNum only.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class UK_CountyJsonModel
    {
        /// <summary>
        /// These are the defaults for keys the JSON omits: empty strings, zero numbers and null
        /// dates.
        /// </summary>
        [JsonConstructor]
        private UK_CountyJsonModel()
        {
            SeqNum = 0;
            Abbreviation = "";
            County = "";
            // Country here is an int, not the name string used in UK_CountryJsonModel; it is
            // copied as it stands in both directions, with no lookup.
            Country = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        public UK_CountyJsonModel(UK_County uk_county) : this()
        {
            if (uk_county != null)
            {
                SeqNum = uk_county.SeqNum;
                Abbreviation = uk_county.Abbreviation;
                County = uk_county.County;
                Country = uk_county.Country;
                InsertedBy = uk_county.InsertedBy;
                InsertedDateTime = uk_county.InsertedDateTime;
                LastChangedBy = uk_county.LastChangedBy;
                LastChangedDateTime = uk_county.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string Abbreviation { get; set; }
        [JsonProperty]
        public string County { get; set; }
        [JsonProperty]
        public int Country { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Every field on the returned record, audit fields included, takes this object's value; if
        /// UK_County.Get returns null for this SeqNum, a new UK_County is filled instead.
        /// </summary>
        public UK_County GenerateModel()
        {
            UK_County model = UK_County.Get(SeqNum);

            if (model == null)
            {
                model = new UK_County();
            }

            model.SeqNum = SeqNum;
            model.Abbreviation = Abbreviation;
            model.County = County;
            model.Country = Country;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            return "UK_CountyJsonModel";
        }
        public override bool Equals(object obj)
        {
            // Matches on SeqNum alone and ignores Abbreviation, County and every other field.
            return obj != null && obj is UK_CountyJsonModel && ((UK_CountyJsonModel)obj).SeqNum == this.SeqNum;
        }
        public override int GetHashCode() { return this.SeqNum.GetHashCode(); }

        /// <summary>
        /// Returns an empty list for null input and keeps the input order; a null element yields a
        /// default-filled entry.
        /// </summary>
        public static List<UK_CountyJsonModel> ToJsonModel(List<UK_County> models)
        {
            List<UK_CountyJsonModel> jsonModels = new List<UK_CountyJsonModel>();

            if (models != null)
            {
                foreach (UK_County model in models)
                {
                    jsonModels.Add(new UK_CountyJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
