/*
 * Converts CMREGION records to and from a Newtonsoft.Json shape, copying each field unchanged in
 * both directions. GenerateModel writes every property onto the record that CMREGION.Get returns
 * for RegionID, or onto a new one when Get returns null. Deserialization goes through the private
 * constructor, so omitted properties keep its defaults. RegionID alone decides equality and
 * hashing.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class CMREGIONJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json calls this constructor and then sets only the properties present in the
        /// JSON. RegionID stays 0 and the strings stay empty when they are omitted.
        /// </summary>
        [JsonConstructor]
        private CMREGIONJsonModel()
        {
            RegionID = 0;
            DateCreated = null;
            CreatedBy = "";
            RegionName = "";
            ZipCodes = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }
        /// <summary>
        /// A null record leaves the defaults in place, with no exception.
        /// </summary>
        public CMREGIONJsonModel(CMREGION cmregion) : this()
        {
            if(cmregion != null)
            {
                    RegionID= cmregion.RegionID;
                    DateCreated= cmregion.DateCreated;
                    CreatedBy= cmregion.CreatedBy;
                    RegionName= cmregion.RegionName;
                    ZipCodes= cmregion.ZipCodes;
                    InsertedBy= cmregion.InsertedBy;
                    InsertedDateTime= cmregion.InsertedDateTime;
                    LastChangedBy= cmregion.LastChangedBy;
                    LastChangedDateTime= cmregion.LastChangedDateTime;
            }
        }
        [JsonProperty]
        public Int32 RegionID { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateCreated { get; set; }
        [JsonProperty]
        public string CreatedBy { get; set; }
        [JsonProperty]
        public string RegionName { get; set; }
        /// <summary>
        /// Copied as a single string in both directions, with no parsing or splitting here.
        /// </summary>
        [JsonProperty]
        public string ZipCodes { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Every property, including DateCreated and CreatedBy, is written back, so the JSON values
        /// replace those on the fetched record.
        /// </summary>
        public CMREGION GenerateModel()
        {
            CMREGION cmregion = CMREGION.Get(RegionID);
            if (cmregion == null) { cmregion = new CMREGION(); }

            cmregion.RegionID= RegionID;
            cmregion.DateCreated= DateCreated;
            cmregion.CreatedBy= CreatedBy;
            cmregion.RegionName= RegionName;
            cmregion.ZipCodes= ZipCodes;
            cmregion.InsertedBy= InsertedBy;
            cmregion.InsertedDateTime= InsertedDateTime;
            cmregion.LastChangedBy= LastChangedBy;
            cmregion.LastChangedDateTime= LastChangedDateTime;
            
            return cmregion;
        }

        public override string ToString()
        {
            return "CMREGIONJsonModel";
        }

        /// <summary>
        /// Equality uses RegionID alone. Two regions with the same ID but different names or
        /// ZipCodes compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is CMREGIONJsonModel && ((CMREGIONJsonModel)obj).RegionID == RegionID;
        }

        /// <summary>
        /// Hashes RegionID so it agrees with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return RegionID.GetHashCode();
        }

        /// <summary>
        /// A null list yields an empty list, and null elements become default-valued models, in
        /// input order.
        /// </summary>
        public static List<CMREGIONJsonModel> ToJsonModel(List<CMREGION> models)
        {
            List<CMREGIONJsonModel> jsonModels = new List<CMREGIONJsonModel>();

            if (models != null)
            {
                foreach (CMREGION item in models)
                {
                    jsonModels.Add(new CMREGIONJsonModel(item));
                }
            }

            return jsonModels;
        }
    }
}
