/*
 * Carries a survey response record between its model type and JSON through Newtonsoft attributes.
 * The public constructor and the static ToJsonModel copy model fields into this JSON shape.
 * GenerateModel goes the other way: it loads an existing model by SeqNum when Get returns one and
 * overwrites all its fields. Equals and GetHashCode rest on SeqNum alone.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Represents a Survey Response
    /// </summary>
    [JsonObject]
    public class SV_ResponseJsonModel
    {
        /// <summary>
        /// Newtonsoft calls this private constructor when deserializing, so any property missing
        /// from the JSON keeps these defaults: empty strings, a zero key and null dates.
        /// </summary>
        [JsonConstructor]
        private SV_ResponseJsonModel()
        {
            SeqNum = 0;
            Target = "";
            Value = "";
            Name = "";
            CreatedDate = null;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        public SV_ResponseJsonModel(Zenlavo.Model.Common.SV_Response sv_response) : this()
        {
            // A null model leaves the defaults set by this() in place instead of throwing, which
            // lets ToJsonModel turn a null list entry into a default-valued item.
            if (sv_response != null)
            {
                SeqNum = sv_response.SeqNum;
                Target = sv_response.Target;
                Value = sv_response.Value;
                Name = sv_response.Name;
                CreatedDate = sv_response.CreatedDate;
                InsertedBy = sv_response.InsertedBy;
                InsertedDateTime = sv_response.InsertedDateTime;
                LastChangedBy = sv_response.LastChangedBy;
                LastChangedDateTime = sv_response.LastChangedDateTime;
            }
        }

        /// <summary>
        /// Response sequence number or primary key. Required.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public String Target { get; set; }
        [JsonProperty]
        public String Value { get; set; }
        [JsonProperty]
        public String Name { get; set; }
        [JsonProperty]
        public DateTime? CreatedDate { get; set; }
        [JsonProperty]
        public String InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public String LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Generates a Model for this Json Model
        /// </summary>
        public Zenlavo.Model.Common.SV_Response GenerateModel()
        {
            // Get is tried first so that a record found by this SeqNum is updated in place, and a
            // fresh model is built only when it returns null. Either way every field below is
            // overwritten, so a property absent from incoming JSON replaces the stored value with
            // its default.
            Zenlavo.Model.Common.SV_Response model = Zenlavo.Model.Common.SV_Response.Get(this.SeqNum);
            if (model == null)
            {
                 model = new Zenlavo.Model.Common.SV_Response();
            }
            model.SeqNum = SeqNum;
            model.Target = Target;
            model.Value = Value;
            model.Name = Name;
            model.CreatedDate = CreatedDate;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            return "SV_ResponseJsonModel";
        }

        /// <summary>
        /// Only SeqNum is compared: two responses with SeqNum 7 but different Values are equal and
        /// share a hash from GetHashCode, so a HashSet keeps just the first.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null
                 && obj is SV_ResponseJsonModel
                 && (((SV_ResponseJsonModel)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Converts a list of Models into a list of Json Models
        /// </summary>
        public static List<SV_ResponseJsonModel> ToJsonModel(List<Zenlavo.Model.Common.SV_Response> models)
        {
            // A null input yields an empty list rather than null, and the input order is kept.
            List<SV_ResponseJsonModel> jsonModels = new List<SV_ResponseJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.SV_Response m in models)
                {
                    jsonModels.Add(new SV_ResponseJsonModel(m));
                }
            }
            return jsonModels;
        }
    }
}
