/*
 * Carries a CMCOLREM record across JSON. The public constructor copies a model's fields into flat
 * properties that Json.NET serializes. After deserialization, GenerateModel writes them back onto
 * the model found by SeqNum, or onto a fresh one when that lookup returns null. Both constructors
 * share the private one's defaults, so fields absent from the JSON or from a null model end up as
 * 0, false, null or an empty string. Identity and hashing rest on SeqNum alone, and ToJsonModel
 * converts whole lists through the public constructor.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class CMCOLREMJsonModel
    {
        /// <summary>
        /// Json.NET calls this constructor on deserialization and then overwrites each property
        /// present in the JSON; any property the JSON omits keeps the default assigned here.
        /// </summary>
        [JsonConstructor]
        private CMCOLREMJsonModel()
        {
            SeqNum = 0;
            DateCreated = null;
            CreatedBy = "";
            DateEdited = null;
            EditedBy = "";
            ColSpecific = false;
            ColID = 0;
            ColType = "";
            ActionType = "";
            Item = "";
            State = "";
            LeadDateToUse = false;
            LeadDays = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Chains to the private constructor first, so a null model yields an instance with every
        /// default, including SeqNum 0.
        /// </summary>
        public CMCOLREMJsonModel(Model.Common.CMCOLREM cmcolrem) : this()
        {
            if (cmcolrem != null)
            {
                // The model's key is ColRemID; it is exposed here as SeqNum, and GenerateModel
                // maps it back.
                SeqNum = cmcolrem.ColRemID;
                DateCreated = cmcolrem.DateCreated;
                CreatedBy = cmcolrem.CreatedBy;
                DateEdited = cmcolrem.DateEdited;
                EditedBy = cmcolrem.EditedBy;
                ColSpecific = cmcolrem.ColSpecific;
                ColID = cmcolrem.ColID;
                ColType = cmcolrem.ColType;
                ActionType = cmcolrem.ActionType;
                Item = cmcolrem.Item;
                State = cmcolrem.State;
                LeadDateToUse = cmcolrem.LeadDateToUse;
                LeadDays = cmcolrem.LeadDays;
                InsertedBy = cmcolrem.InsertedBy;
                InsertedDateTime = cmcolrem.InsertedDateTime;
                LastChangedBy = cmcolrem.LastChangedBy;
                LastChangedDateTime = cmcolrem.LastChangedDateTime;
            }
        }

        #region Properties

        /// <summary>
        /// Sole key: Equals, GetHashCode and the lookup in GenerateModel use only this value.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }
        /// <summary>
        /// The two Date properties go through ZenlavoDateConverter, while InsertedDateTime and
        /// LastChangedDateTime use Json.NET's own DateTime handling.
        /// </summary>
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
        public bool ColSpecific { get; set; }
        [JsonProperty]
        public int ColID { get; set; }
        [JsonProperty]
        public string ColType { get; set; }
        [JsonProperty]
        public string ActionType { get; set; }
        [JsonProperty]
        public string Item { get; set; }
        [JsonProperty]
        public string State { get; set; }
        [JsonProperty]
        public bool LeadDateToUse { get; set; }
        [JsonProperty]
        public int LeadDays { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        #endregion Properties

        #region Member Functions


        /// <summary>
        /// Starts from the record Get returns for SeqNum, so any model field not assigned below
        /// keeps that record's value. DateCreated, CreatedBy, DateEdited and EditedBy are among
        /// those fields, so JSON values for them are not written back.
        /// </summary>
        public Model.Common.CMCOLREM GenerateModel()
        {
            Model.Common.CMCOLREM cmcolrem = Model.Common.CMCOLREM.Get(SeqNum);

            if (cmcolrem == null)
            {
                cmcolrem = new Model.Common.CMCOLREM();
            }

            // Setting the key explicitly means a freshly created model from the null branch also
            // gets SeqNum as its ColRemID.
            cmcolrem.ColRemID = SeqNum;
            cmcolrem.ColSpecific = ColSpecific;
            cmcolrem.ColID = ColID;
            cmcolrem.ColType = ColType;
            cmcolrem.ActionType = ActionType;
            cmcolrem.Item = Item;
            cmcolrem.State = State;
            cmcolrem.LeadDateToUse = LeadDateToUse;
            cmcolrem.LeadDays = LeadDays;
            cmcolrem.InsertedBy = InsertedBy;
            cmcolrem.InsertedDateTime = InsertedDateTime;
            cmcolrem.LastChangedBy = LastChangedBy;
            cmcolrem.LastChangedDateTime = LastChangedDateTime;

            return cmcolrem;
        }

        public override string ToString()
        {
            return "CMCOLREMJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Two instances are equal when their SeqNum values match, whatever their other fields
            // hold; for example, all instances left at SeqNum 0 compare equal.
            return obj != null
                && obj is CMCOLREMJsonModel
                && ((CMCOLREMJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        #endregion Member Functions

        #region Static Functions

        /// <summary>
        /// A null list gives an empty list rather than null; a null element still produces an
        /// entry, holding the constructor defaults.
        /// </summary>
        public static List<CMCOLREMJsonModel> ToJsonModel(List<Model.Common.CMCOLREM> models)
        {
            List<CMCOLREMJsonModel> jsonModels = new List<CMCOLREMJsonModel>();

            if (models != null)
            {
                foreach (Model.Common.CMCOLREM model in models)
                {
                    jsonModels.Add(new CMCOLREMJsonModel(model));
                }
            }

            return jsonModels;
        }

        #endregion Static Functions
    }
}
