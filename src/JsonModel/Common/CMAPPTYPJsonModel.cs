/*
 * Carries an appointment-type record between the model layer and JSON. The public constructor
 * copies a Model.Common.CMAPPTYP, mapping TypeID to SeqNum and ApptType to Value, and inverting
 * Status into Active. It also turns the model's integer colours into hex strings through
 * ColorHelper. GenerateModel reverses these steps onto the stored record found by SeqNum, or onto
 * a new one if none is found. ToJsonModel converts lists, and equality uses SeqNum only.
 */
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using Newtonsoft.Json;
using System.Collections.Generic;
using System;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class CMAPPTYPJsonModel
    {
        /// <summary>
        /// Newtonsoft deserialisation comes through here, so absent JSON properties stay at these
        /// defaults. This includes empty strings for both colours, and those empty strings reach
        /// HexStringToInt if GenerateModel is called without colours being supplied.
        /// </summary>
        [JsonConstructor]
        private CMAPPTYPJsonModel()
        {
            SeqNum = 0;
            DateCreated = null;
            CreatedBy = "";
            DateEdited = null;
            EditedBy = "";
            Active = false;
            Value = "";
            BackColor = "";
            TextColor = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// A null model leaves every default untouched.
        /// </summary>
        public CMAPPTYPJsonModel(Model.Common.CMAPPTYP cmapptyp) : this()
        {
            if (cmapptyp != null)
            {
                SeqNum = cmapptyp.TypeID;
                DateCreated = cmapptyp.DateCreated;
                CreatedBy = cmapptyp.CreatedBy;
                DateEdited = cmapptyp.DateEdited;
                EditedBy = cmapptyp.EditedBy;
                // Active inverts Status: a model with Status true serialises as Active false, and
                // GenerateModel restores Status with the same negation.
                Active = !cmapptyp.Status;
                Value = cmapptyp.ApptType;
                // The model holds colours as integers, while the JSON carries them as strings from
                // IntToHexString. GenerateModel converts them back with HexStringToInt, so a round
                // trip depends on those two helpers agreeing on the format.
                BackColor = ColorHelper.IntToHexString(cmapptyp.BackColor);
                TextColor = ColorHelper.IntToHexString(cmapptyp.TextColor);
                InsertedBy = cmapptyp.InsertedBy;
                InsertedDateTime = cmapptyp.InsertedDateTime;
                LastChangedBy = cmapptyp.LastChangedBy;
                LastChangedDateTime = cmapptyp.LastChangedDateTime;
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
        public string BackColor { get; set; }

        [JsonProperty]
        public string TextColor { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Only identity, status, value, colours and the inserted/last-changed audit fields are
        /// written back; DateCreated, CreatedBy, DateEdited and EditedBy on the loaded record are
        /// left alone.
        /// </summary>
        public Zenlavo.Model.Common.CMAPPTYP GenerateModel()
        {
            // Looking up by SeqNum first means fields on the stored record that are not assigned
            // below are kept. A null result falls back to a new model.
            Zenlavo.Model.Common.CMAPPTYP model = Zenlavo.Model.Common.CMAPPTYP.Get(SeqNum);
            if (model == null)
            {
                model = new Zenlavo.Model.Common.CMAPPTYP();
            }

            model.TypeID = SeqNum;
            model.Status = !Active;
            model.ApptType = Value;
            model.BackColor = ColorHelper.HexStringToInt(BackColor);
            model.TextColor = ColorHelper.HexStringToInt(TextColor);
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            return "CMAPPTYPJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Equality compares SeqNum only, and GetHashCode matches it, so two instances with the
            // same id but different colours count as equal.
            return (obj != null) && (obj is CMAPPTYPJsonModel) && ((CMAPPTYPJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list, and a null item gives a default-valued entry.
        /// </summary>
        public static List<CMAPPTYPJsonModel> ToJsonModel(List<Zenlavo.Model.Common.CMAPPTYP> appTypes)
        {
            List<CMAPPTYPJsonModel> results = new List<CMAPPTYPJsonModel>();
            if (appTypes != null)
            {
                foreach (Zenlavo.Model.Common.CMAPPTYP appType in appTypes)
                {
                    results.Add(new CMAPPTYPJsonModel(appType));
                }
            }
            return results;
        }
    }
}
