/*
 * Carries a record of Model.Common.CMCOLTYP between the model layer and JSON, exposing its
 * ProjectType as Value and its TypeID as SeqNum. The public constructor fills the JSON fields from
 * a model, inverting Status into Active. GenerateModel loads the stored record by SeqNum, or
 * creates one, and copies the JSON fields back with Active negated again. ToJsonModel maps lists,
 * and equality and hashing use SeqNum only.
 */
using Zenlavo.Model.Types;
using Newtonsoft.Json;
using System.Collections.Generic;
using System;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class CMCOLTYPJsonModel
    {
        /// <summary>
        /// Newtonsoft deserialises through this private constructor, so JSON that omits a property
        /// leaves it at these defaults: zero SeqNum, empty strings, null dates and Active false.
        /// </summary>
        [JsonConstructor]
        private CMCOLTYPJsonModel()
        {
            SeqNum = 0;
            DateCreated = null;
            CreatedBy = "";
            DateEdited = null;
            EditedBy = "";
            Active = false;
            Value = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Passing null is allowed and produces an instance that holds only the defaults.
        /// </summary>
        public CMCOLTYPJsonModel(Model.Common.CMCOLTYP cmcoltyp) : this()
        {
            if (cmcoltyp != null)
            {
                SeqNum = cmcoltyp.TypeID;
                DateCreated = cmcoltyp.DateCreated;
                CreatedBy = cmcoltyp.CreatedBy;
                DateEdited = cmcoltyp.DateEdited;
                EditedBy = cmcoltyp.EditedBy;
                // The flag is inverted here and again in GenerateModel, so Status true in the
                // model appears as Active false in the JSON.
                Active = !cmcoltyp.Status;
                // The model's ProjectType travels under the JSON name Value.
                Value = cmcoltyp.ProjectType;
                InsertedBy = cmcoltyp.InsertedBy;
                InsertedDateTime = cmcoltyp.InsertedDateTime;
                LastChangedBy = cmcoltyp.LastChangedBy;
                LastChangedDateTime = cmcoltyp.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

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
        public bool Active { get; set; }

        [JsonProperty]
        public string Value { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// DateCreated, CreatedBy, DateEdited and EditedBy are not assigned, so they keep what the
        /// stored record or the new model already holds.
        /// </summary>
        public Zenlavo.Model.Common.CMCOLTYP GenerateModel()
        {
            // A null result from Get(SeqNum) is replaced by a new model, so the method never
            // returns null.
            Zenlavo.Model.Common.CMCOLTYP model = Zenlavo.Model.Common.CMCOLTYP.Get(SeqNum);
            if (model == null)
            {
                model = new Zenlavo.Model.Common.CMCOLTYP();
            }

            model.TypeID = SeqNum;
            model.Status = !Active;
            model.ProjectType = Value;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            return "CMCOLTYPJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Identity is SeqNum alone, with GetHashCode kept in step, so edited copies of one
            // record still compare equal.
            return (obj != null) && (obj is CMCOLTYPJsonModel) && ((CMCOLTYPJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null input list returns an empty list rather than null.
        /// </summary>
        public static List<CMCOLTYPJsonModel> ToJsonModel(List<Zenlavo.Model.Common.CMCOLTYP> models)
        {
            List<CMCOLTYPJsonModel> results = new List<CMCOLTYPJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.CMCOLTYP model in models)
                {
                    results.Add(new CMCOLTYPJsonModel(model));
                }
            }
            return results;
        }
    }
}
