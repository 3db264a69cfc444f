/*
 * Converts EC_EDIDownloads records to and from an object that Newtonsoft.Json can serialize. The
 * public constructor and ToJsonModel copy record values into this class, and GenerateModel copies
 * them back onto the record fetched by Seqnum or onto a new one. Seqnum is the single key used for
 * lookup, equality and hashing.
 */
namespace Zenlavo.JsonModel.Common
{
    using System;
    using System.Collections.Generic;
    using Zenlavo.Model.Common;
    using Zenlavo.Model.Types;
    using Newtonsoft.Json;
    using Zenlavo.JsonModel.Converters;

    [JsonObject]
    public class EC_EDIDownloadsJsonModel
    {
        /// <summary>
        /// Newtonsoft calls this private constructor when deserializing and then sets only the
        /// properties present in the JSON, so a missing string stays "" rather than null and a
        /// missing Seqnum stays 0.
        /// </summary>
        [JsonConstructor]
        private EC_EDIDownloadsJsonModel()
        {
            Seqnum = 0;
            Supp_Name = "";
            DLFileName = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Chaining to this() means a null argument yields an object holding only those defaults
        /// instead of throwing.
        /// </summary>
        public EC_EDIDownloadsJsonModel(EC_EDIDownloads ec_edidownloads) :
            this()
        {
            if (ec_edidownloads != null)
            {
                Seqnum = ec_edidownloads.Seqnum;
                Supp_Name = ec_edidownloads.Supp_Name;
                DLFileName = ec_edidownloads.DLFileName;
                InsertedBy = ec_edidownloads.InsertedBy;
                InsertedDateTime = ec_edidownloads.InsertedDateTime;
                LastChangedBy = ec_edidownloads.LastChangedBy;
                LastChangedDateTime = ec_edidownloads.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int Seqnum { get; set; }

        [JsonProperty]
        public string Supp_Name { get; set; }

        [JsonProperty]
        public string DLFileName { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        public EC_EDIDownloads GenerateModel()
        {
            // If Get returns null for Seqnum, a new record is built; either way every field below
            // is overwritten, including InsertedBy and the timestamps, so the JSON values replace
            // what the record held.
            EC_EDIDownloads model = EC_EDIDownloads.Get(Seqnum);
            if (null == model)
                model = new EC_EDIDownloads();
            model.Seqnum = Seqnum;
            model.Supp_Name = Supp_Name;
            model.DLFileName = DLFileName;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            return model;
        }

        public override string ToString()
        {
            return "EC_EDIDownloadsJsonModel";
        }

        /// <summary>
        /// Equality looks only at Seqnum: two objects with Seqnum 5 but different DLFileName
        /// compare equal, and a null or other-typed argument gives false.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return (obj is EC_EDIDownloadsJsonModel)
                && (((EC_EDIDownloadsJsonModel)obj).Seqnum == this.Seqnum);
        }

        public override int GetHashCode()
        {
            return Seqnum.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list, order is kept, and a null entry becomes an all-default
        /// object because the constructor accepts null.
        /// </summary>
        public static List<EC_EDIDownloadsJsonModel> ToJsonModel(List<EC_EDIDownloads> models)
        {
            List<EC_EDIDownloadsJsonModel> modelsJson = new List<EC_EDIDownloadsJsonModel>();
            if (null != models)
            {
                foreach(EC_EDIDownloads model in models)
                {
                    modelsJson.Add(new EC_EDIDownloadsJsonModel(model));
                }
            }
            return modelsJson;
        }
    }
}
