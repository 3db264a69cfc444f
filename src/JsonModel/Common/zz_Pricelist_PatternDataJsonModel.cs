/*
 * Maps rows holding SeqNum and three double measurements between the domain
 * zz_Pricelist_PatternData and JSON via Json.NET, with SeqNum as the key for lookup, equality and
 * hashing. The private constructor supplies defaults for missing JSON keys, and the public one
 * copies from a domain object. GenerateModel writes the values onto the stored row or a new one,
 * and ToJsonModel maps lists.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    // zz_Pricelist_PatternData DTO
    [JsonObject]
    public class zz_Pricelist_PatternDataJsonModel
    {
        // ***** Constructors *****
        // [JsonConstructor] the jsonconstructor default values and nullable types allow defaults to be set for propertyy .( ex. ProductType) not defined in JSON Object 

        [JsonConstructor]
        private zz_Pricelist_PatternDataJsonModel()
        {
            // Defaults for missing keys: JSON of {"SeqNum":3,"PatternWidth":12} leaves
            // PatternLength and PatternDrop at 0.0 and both audit timestamps null.
            SeqNum = 0;
            PatternLength = 0.0;
            PatternWidth = 0.0;
            PatternDrop = 0.0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        public zz_Pricelist_PatternDataJsonModel( Zenlavo.Model.Common.zz_Pricelist_PatternData zz_pricelist_patterndata) : this()
        {
            // A null argument keeps the defaults set by this() instead of throwing.
            if (zz_pricelist_patterndata != null)
            {
                SeqNum = zz_pricelist_patterndata.SeqNum;
                PatternLength = zz_pricelist_patterndata.PatternLength;
                PatternWidth = zz_pricelist_patterndata.PatternWidth;
                PatternDrop = zz_pricelist_patterndata.PatternDrop;
                InsertedBy = zz_pricelist_patterndata.InsertedBy;
                InsertedDateTime = zz_pricelist_patterndata.InsertedDateTime;
                LastChangedBy = zz_pricelist_patterndata.LastChangedBy;
                LastChangedDateTime = zz_pricelist_patterndata.LastChangedDateTime;
            }
        }

        // ***** Properties *****
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public double PatternLength { get; set; }
        [JsonProperty]
        public double PatternWidth { get; set; }
        [JsonProperty]
        public double PatternDrop { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        // ***** Methods *****
        public zz_Pricelist_PatternData GenerateModel()
        {
            // Looks the row up by SeqNum and builds a new instance when Get returns null. All
            // eight properties, audit fields included, are then overwritten, so an omitted
            // PatternDrop stores 0.0.
            Zenlavo.Model.Common.zz_Pricelist_PatternData zz_pricelist_patterndata = zz_Pricelist_PatternData.Get(SeqNum);

            if (zz_pricelist_patterndata == null)
            {
                zz_pricelist_patterndata = new Zenlavo.Model.Common.zz_Pricelist_PatternData();
            }

            zz_pricelist_patterndata.SeqNum = SeqNum;
            zz_pricelist_patterndata.PatternLength = PatternLength;
            zz_pricelist_patterndata.PatternWidth = PatternWidth;
            zz_pricelist_patterndata.PatternDrop = PatternDrop;
            zz_pricelist_patterndata.InsertedBy = InsertedBy;
            zz_pricelist_patterndata.InsertedDateTime = InsertedDateTime;
            zz_pricelist_patterndata.LastChangedBy = LastChangedBy;
            zz_pricelist_patterndata.LastChangedDateTime = LastChangedDateTime;

            return zz_pricelist_patterndata;
        }

        public override string ToString()
        {
            return "zz_Pricelist_PatternDataJsonModel";
        }

        /// <summary>
        /// Equality and the hash use SeqNum only, so two rows with SeqNum 3 but different
        /// dimensions are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && 
                   obj is zz_Pricelist_PatternDataJsonModel && 
                   ( ( zz_Pricelist_PatternDataJsonModel ) obj ).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        public static List<zz_Pricelist_PatternDataJsonModel> ToJsonModel(List<Zenlavo.Model.Common.zz_Pricelist_PatternData> models)
        {
            List<zz_Pricelist_PatternDataJsonModel> jsonModels = new List<zz_Pricelist_PatternDataJsonModel>();
            // A null list gives an empty list; otherwise one DTO per element, in order.
            if (models != null)
            {
                foreach (zz_Pricelist_PatternData model in models)
                {
                    jsonModels.Add(new zz_Pricelist_PatternDataJsonModel(model));
                }
            }
            return jsonModels;
        }

    }
}
