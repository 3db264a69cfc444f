/*
 * Carries an alert-type record between the model layer and JSON. The public constructor copies a
 * Model.Common.CMALRTYP into a flat JSON shape, renaming TypeID to SeqNum and AlertType to Value
 * and inverting Status into Active. GenerateModel goes the other way: it loads the stored record
 * by SeqNum, or starts a new one, and writes the JSON fields back onto it. ToJsonModel maps a
 * whole list, and equality and hashing depend on SeqNum alone.
 */
using Zenlavo.Model.Types;
using Newtonsoft.Json;
using System.Collections.Generic;
using System;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class CMALRTYPJsonModel
    {
        /// <summary>
        /// Newtonsoft calls this private constructor during deserialisation, so any property
        /// missing from the incoming JSON keeps these defaults: a zero id, empty strings, null
        /// dates and Active false.
        /// </summary>
        [JsonConstructor]
        private CMALRTYPJsonModel()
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
        /// A null model leaves the defaults from the private constructor in place instead of
        /// throwing.
        /// </summary>
        public CMALRTYPJsonModel(Model.Common.CMALRTYP cmalrtyp) : this()
        {
            if (cmalrtyp != null)
            {
                SeqNum = cmalrtyp.TypeID;
                DateCreated = cmalrtyp.DateCreated;
                CreatedBy = cmalrtyp.CreatedBy;
                DateEdited = cmalrtyp.DateEdited;
                EditedBy = cmalrtyp.EditedBy;
                // Active is the inverse of the model's Status flag, so a Status of true becomes
                // Active false; GenerateModel flips it back.
                Active = !cmalrtyp.Status;
                Value = cmalrtyp.AlertType;
                InsertedBy = cmalrtyp.InsertedBy;
                InsertedDateTime = cmalrtyp.InsertedDateTime;
                LastChangedBy = cmalrtyp.LastChangedBy;
                LastChangedDateTime = cmalrtyp.LastChangedDateTime;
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
        /// DateCreated, CreatedBy, DateEdited and EditedBy are not written back, so a loaded record
        /// keeps its stored values for them.
        /// </summary>
        public Zenlavo.Model.Common.CMALRTYP GenerateModel()
        {
            // Get(SeqNum) runs first so the update lands on the stored record; if it returns null,
            // a fresh model is built and takes only the fields assigned below.
            Zenlavo.Model.Common.CMALRTYP model = Zenlavo.Model.Common.CMALRTYP.Get(SeqNum);
            if (model == null)
            {
                model = new Zenlavo.Model.Common.CMALRTYP();
            }

            model.TypeID = SeqNum;
            model.Status = !Active;
            model.AlertType = Value;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            return "CMALRTYPJsonModel";
        }

        /// <summary>
        /// Two instances are equal when their SeqNum matches, whatever their other fields hold.
        /// GetHashCode uses the same key, so the two stay consistent in sets and dictionaries.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null) && (obj is CMALRTYPJsonModel) && ((CMALRTYPJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list yields an empty list, never null, and each null element becomes an instance
        /// that holds only the defaults.
        /// </summary>
        public static List<CMALRTYPJsonModel> ToJsonModel(List<Zenlavo.Model.Common.CMALRTYP> alertTypes)
        {
            List<CMALRTYPJsonModel> results = new List<CMALRTYPJsonModel>();
            if (alertTypes != null)
            {
                foreach (Zenlavo.Model.Common.CMALRTYP alertType in alertTypes)
                {
                    results.Add(new CMALRTYPJsonModel(alertType));
                }
            }
            return results;
        }
    }
}
