/*
 * Converts CMNEXTUP records to and from a Newtonsoft.Json shape. Each field is copied across
 * unchanged in both directions. GenerateModel writes the values onto the record that CMNEXTUP.Get
 * returns for NextUpID, or onto a new one. Deserialization uses the private constructor, so
 * omitted properties keep its defaults. NextUpID alone decides equality and hashing.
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
    public class CMNEXTUPJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json calls this constructor and then assigns only the properties present in
        /// the JSON. For example, Status stays false and the IDs stay 0 when they are omitted.
        /// </summary>
        [JsonConstructor]
        private CMNEXTUPJsonModel()
        {
            NextUpID = 0;
            DateCreated = null;
            CreatedBy = "";
            Status = false;
            LocationID = 0;
            Salesperson = "";
            CurrentPlace = 0;
            ResumePlace = 0;
            ResumePlace2 = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }
        /// <summary>
        /// Because this chains to the defaults first, a null record yields a model with NextUpID 0
        /// and empty strings, with no exception.
        /// </summary>
        public CMNEXTUPJsonModel(CMNEXTUP cmnextup) : this()
        {
            if(cmnextup != null)
            {
                    NextUpID= cmnextup.NextUpID;
                    DateCreated= cmnextup.DateCreated;
                    CreatedBy= cmnextup.CreatedBy;
                    // Status is copied as is; this model has no inverted Active flag.
                    Status= cmnextup.Status;
                    LocationID= cmnextup.LocationID;
                    Salesperson= cmnextup.Salesperson;
                    CurrentPlace= cmnextup.CurrentPlace;
                    ResumePlace= cmnextup.ResumePlace;
                    ResumePlace2= cmnextup.ResumePlace2;
                    InsertedBy= cmnextup.InsertedBy;
                    InsertedDateTime= cmnextup.InsertedDateTime;
                    LastChangedBy= cmnextup.LastChangedBy;
                    LastChangedDateTime= cmnextup.LastChangedDateTime;
            }
        }
        [JsonProperty]
        public Int32 NextUpID { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateCreated { get; set; }
        [JsonProperty]
        public string CreatedBy { get; set; }
        [JsonProperty]
        public Boolean Status { get; set; }
        [JsonProperty]
        public Int32 LocationID { get; set; }
        [JsonProperty]
        public string Salesperson { get; set; }
        [JsonProperty]
        public Int32 CurrentPlace { get; set; }
        [JsonProperty]
        public Int32 ResumePlace { get; set; }
        [JsonProperty]
        public string ResumePlace2 { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Every property is written back, including DateCreated and CreatedBy, so JSON values
        /// replace what the fetched record held. Get is keyed by NextUpID, and when it returns null
        /// a fresh CMNEXTUP receives the values.
        /// </summary>
        public CMNEXTUP GenerateModel()
        {
            CMNEXTUP cmnextup = CMNEXTUP.Get(NextUpID);
            if (cmnextup == null) { cmnextup = new CMNEXTUP(); }

            cmnextup.NextUpID= NextUpID;
            cmnextup.DateCreated= DateCreated;
            cmnextup.CreatedBy= CreatedBy;
            cmnextup.Status= Status;
            cmnextup.LocationID= LocationID;
            cmnextup.Salesperson= Salesperson;
            cmnextup.CurrentPlace= CurrentPlace;
            cmnextup.ResumePlace= ResumePlace;
            cmnextup.ResumePlace2= ResumePlace2;
            cmnextup.InsertedBy= InsertedBy;
            cmnextup.InsertedDateTime= InsertedDateTime;
            cmnextup.LastChangedBy= LastChangedBy;
            cmnextup.LastChangedDateTime= LastChangedDateTime;
            
            return cmnextup;
        }

        public override string ToString()
        {
            return "CMNEXTUPJsonModel";
        }

        /// <summary>
        /// Equality depends only on NextUpID. Two models with the same ID but different Salesperson
        /// or places compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is CMNEXTUPJsonModel && ((CMNEXTUPJsonModel)obj).NextUpID == NextUpID;
        }

        /// <summary>
        /// Matches Equals by hashing NextUpID alone. Keep NextUpID fixed while a model is in a
        /// hash-based collection.
        /// </summary>
        public override int GetHashCode()
        {
            return NextUpID.GetHashCode();
        }

        /// <summary>
        /// A null list yields an empty list. Null elements become default-valued models, and order
        /// is preserved.
        /// </summary>
        public static List<CMNEXTUPJsonModel> ToJsonModel(List<CMNEXTUP> models)
        {
            List<CMNEXTUPJsonModel> jsonModels = new List<CMNEXTUPJsonModel>();

            if (models != null)
            {
                foreach (CMNEXTUP item in models)
                {
                    jsonModels.Add(new CMNEXTUPJsonModel(item));
                }
            }

            return jsonModels;
        }
    }
}
