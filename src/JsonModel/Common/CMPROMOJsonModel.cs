/*
 * Carries a promotion record between the model layer and JSON. The public constructor copies a
 * Model.Common.CMPROMO, renaming PromoID to SeqNum and keeping Status as is, with the start, end,
 * created and edited dates passed through ZenlavoDateConverter. GenerateModel loads the stored
 * promotion by SeqNum, or creates one, and writes every JSON field back onto it. ToJsonModel maps
 * lists of promotions, and equality and hashing use SeqNum only.
 */
using Zenlavo.Model.Types;
using Newtonsoft.Json;
using System.Collections.Generic;
using System;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class CMPROMOJsonModel
    {
        /// <summary>
        /// Newtonsoft deserialisation goes through this private constructor, so a missing property
        /// keeps its default. That means a zero SeqNum, empty Description and Details, null
        /// StartDate and EndDate, and Status false.
        /// </summary>
        [JsonConstructor]
        private CMPROMOJsonModel()
        {
            SeqNum = 0;
            DateCreated = null;
            CreatedBy = "";
            DateEdited = null;
            EditedBy = "";
            Status = false;
            Description = "";
            Details = "";
            StartDate = null;
            EndDate = null;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// A null promotion leaves the defaults in place.
        /// </summary>
        public CMPROMOJsonModel(Model.Common.CMPROMO cmpromo) : this()
        {
            if (cmpromo != null)
            {
                // The model's PromoID is exposed under the JSON name SeqNum, and GenerateModel
                // maps it back.
                SeqNum = cmpromo.PromoID;
                DateCreated = cmpromo.DateCreated;
                CreatedBy = cmpromo.CreatedBy;
                DateEdited = cmpromo.DateEdited;
                EditedBy = cmpromo.EditedBy;
                Status = cmpromo.Status;
                Description = cmpromo.Description;
                Details = cmpromo.Details;
                // StartDate and EndDate are Date values, serialised with ZenlavoDateConverter like
                // DateCreated and DateEdited.
                StartDate = cmpromo.StartDate;
                EndDate = cmpromo.EndDate;
                InsertedBy = cmpromo.InsertedBy;
                InsertedDateTime = cmpromo.InsertedDateTime;
                LastChangedBy = cmpromo.LastChangedBy;
                LastChangedDateTime = cmpromo.LastChangedDateTime;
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
        public bool Status { get; set; }

        [JsonProperty]
        public string Description { get; set; }

        [JsonProperty]
        public string Details { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date StartDate { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date EndDate { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Every property is copied back, so JSON that omits a field replaces the stored value with
        /// its default. For example, leaving out EndDate sets the promotion's EndDate to null.
        /// </summary>
        public Zenlavo.Model.Common.CMPROMO GenerateModel()
        {
            // Fetching by SeqNum first makes this an update of the stored promotion. A null result
            // falls back to a new model that takes the values below.
            Zenlavo.Model.Common.CMPROMO model = Zenlavo.Model.Common.CMPROMO.Get(SeqNum);
            if (model == null)
            {
                model = new Zenlavo.Model.Common.CMPROMO();
            }

            model.PromoID = SeqNum;
            model.DateCreated = DateCreated;
            model.CreatedBy = CreatedBy;
            model.DateEdited = DateEdited;
            model.EditedBy = EditedBy;
            model.Status = Status;
            model.Description = Description;
            model.Details = Details;
            model.StartDate = StartDate;
            model.EndDate = EndDate;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            return "CMPROMOJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Equality is by SeqNum alone, and GetHashCode matches it.
            return (obj != null) && (obj is CMPROMOJsonModel) && ((CMPROMOJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list produces an empty list, and null items produce default-valued entries.
        /// </summary>
        public static List<CMPROMOJsonModel> ToJsonModel(List<Zenlavo.Model.Common.CMPROMO> models)
        {
            List<CMPROMOJsonModel> results = new List<CMPROMOJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.CMPROMO model in models)
                {
                    results.Add(new CMPROMOJsonModel(model));
                }
            }
            return results;
        }
    }
}
