/*
 * Carries a letter-type record between the model layer and JSON, keeping the model's own names
 * TypeID, Status and LetterType. The public constructor copies a Model.Common.CMLTRTYP field by
 * field, and Status is passed through without being inverted. GenerateModel loads the stored
 * record by TypeID, or starts a new one, and writes every JSON field back onto it, including the
 * created and edited fields. ToJsonModel maps lists, and equality and hashing rest on TypeID.
 */
using Zenlavo.Model.Types;
using Newtonsoft.Json;
using System.Collections.Generic;
using System;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class CMLTRTYPJsonModel
    {
        /// <summary>
        /// Newtonsoft uses this constructor for deserialisation, so properties missing from the
        /// JSON stay at these defaults, and Status defaults to false.
        /// </summary>
        [JsonConstructor]
        private CMLTRTYPJsonModel()
        {
            TypeID = 0;
            DateCreated = null;
            CreatedBy = "";
            DateEdited = null;
            EditedBy = "";
            Status = false;
            LetterType = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// A null model leaves the defaults in place.
        /// </summary>
        public CMLTRTYPJsonModel(Model.Common.CMLTRTYP cmltrtyp) : this()
        {
            if (cmltrtyp != null)
            {
                TypeID = cmltrtyp.TypeID;
                DateCreated = cmltrtyp.DateCreated;
                CreatedBy = cmltrtyp.CreatedBy;
                DateEdited = cmltrtyp.DateEdited;
                EditedBy = cmltrtyp.EditedBy;
                // Status is copied as is, both here and in GenerateModel.
                Status = cmltrtyp.Status;
                LetterType = cmltrtyp.LetterType;
                InsertedBy = cmltrtyp.InsertedBy;
                InsertedDateTime = cmltrtyp.InsertedDateTime;
                LastChangedBy = cmltrtyp.LastChangedBy;
                LastChangedDateTime = cmltrtyp.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int TypeID { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateCreated { get; set; }

        [JsonProperty]
        public string CreatedBy { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateEdited { get; set; }

        [JsonProperty]
        public string EditedBy { get; set; }

        [JsonProperty]
        public bool Status { get; set; }

        [JsonProperty]
        public string LetterType { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// All eleven properties are written back, including DateCreated, CreatedBy, DateEdited and
        /// EditedBy. JSON that omits any of them therefore overwrites the stored value with the
        /// default null or empty string.
        /// </summary>
        public Zenlavo.Model.Common.CMLTRTYP GenerateModel()
        {
            // The stored record is fetched by TypeID so the update applies to it. When Get returns
            // null, a new model receives the values instead.
            Zenlavo.Model.Common.CMLTRTYP model = Zenlavo.Model.Common.CMLTRTYP.Get(TypeID);
            if (model == null)
            {
                model = new Zenlavo.Model.Common.CMLTRTYP();
            }

            model.TypeID = TypeID;
            model.DateCreated = DateCreated;
            model.CreatedBy = CreatedBy;
            model.DateEdited = DateEdited;
            model.EditedBy = EditedBy;
            model.Status = Status;
            model.LetterType = LetterType;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            return "CMLTRTYPJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Two instances are equal when their TypeID matches; GetHashCode uses the same value.
            return (obj != null) && (obj is CMLTRTYPJsonModel) && ((CMLTRTYPJsonModel)obj).TypeID == TypeID;
        }

        public override int GetHashCode()
        {
            return TypeID.GetHashCode();
        }

        /// <summary>
        /// Returns an empty list for null input, and a default-valued entry for each null element.
        /// </summary>
        public static List<CMLTRTYPJsonModel> ToJsonModel(List<Zenlavo.Model.Common.CMLTRTYP> models)
        {
            List<CMLTRTYPJsonModel> results = new List<CMLTRTYPJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.CMLTRTYP model in models)
                {
                    results.Add(new CMLTRTYPJsonModel(model));
                }
            }
            return results;
        }
    }
}
