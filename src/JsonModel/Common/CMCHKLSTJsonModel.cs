/*
 * Converts checklist items of type CMCHKLST to and from a Newtonsoft.Json-serializable object, in
 * the same way as the appointment model. The public constructor copies a record in. GenerateModel
 * loads the record with the same SeqNum, or creates one, and writes the properties back. Only
 * ListID, Status, Item, RelatedTable and the inserted and last-changed audit fields travel back to
 * the record.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common {
    [JsonObject]
    public class CMCHKLSTJsonModel {
        #region Constructor
        /// <summary>
        /// Deserialization entry point; properties absent from the JSON keep these defaults, and
        /// RelatedTable falls back to Unknown.
        /// </summary>
        [JsonConstructor]
        private CMCHKLSTJsonModel() {
            SeqNum = 0;
            DateCreated = null;
            CreatedBy = "";
            DateEdited = null;
            EditedBy = "";
            Active = false;
            Item = "";
            RelatedTable = SourceDestinationTable.Unknown;
            InsertedBy = "";
            InsertedDateTime = default(DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(DateTime?);
        }

        /// <summary>
        /// A null record leaves every property at the defaults set by the chained private
        /// constructor.
        /// </summary>
        public CMCHKLSTJsonModel(CMCHKLST cmchklst) : this() {
            if (cmchklst != null) {
                // The record's ListID is exposed as SeqNum, the key used by GenerateModel and by
                // equality.
                SeqNum = cmchklst.ListID;
                DateCreated = cmchklst.DateCreated;
                CreatedBy = cmchklst.CreatedBy;
                DateEdited = cmchklst.DateEdited;
                EditedBy = cmchklst.EditedBy;
                // active needs the ! because in the database we have Status which is default is active
                // all the UI repsect this active field, thus the ! is needed.
                Active = !cmchklst.Status;
                Item = cmchklst.Item;
                // The helper turns the record's related-table value into the
                // SourceDestinationTable enum; GenerateModel calls the overload that goes the
                // other way.
                RelatedTable = SourceDestinationHelper.Get(cmchklst.RelatedTable);
                InsertedBy = cmchklst.InsertedBy;
                InsertedDateTime = cmchklst.InsertedDateTime;
                LastChangedBy = cmchklst.LastChangedBy;
                LastChangedDateTime = cmchklst.LastChangedDateTime;
            }
        }

        #endregion

        #region Properties
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateCreated { get; set; }
        [JsonProperty]
        public string CreatedBy { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateEdited { get; set; }
        [JsonProperty]
        public string EditedBy { get; set; }
        [JsonProperty]
        public bool Active { get; set; }
        [JsonProperty]
        public string Item { get; set; }
        /// <summary>
        /// The enum converter is given Unknown, matching the private constructor's default.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), SourceDestinationTable.Unknown)]
        public SourceDestinationTable RelatedTable { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Starts from the stored record when CMCHKLST.Get finds one for SeqNum. Fields not
        /// assigned below, including DateCreated, CreatedBy, DateEdited and EditedBy, then keep
        /// their loaded values; otherwise a new record is filled.
        /// </summary>
        public CMCHKLST GenerateModel() {
            CMCHKLST model = CMCHKLST.Get(SeqNum);
            if (model == null) {
                model = new CMCHKLST();
            }
            model.ListID = SeqNum;
            // active needs the ! because in the database we have Status which is default is active
            // all the UI repsect this active field, thus the ! is needed.
            model.Status = !Active;
            model.Item = Item;
            model.RelatedTable = SourceDestinationHelper.Get(RelatedTable);

            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        public override string ToString() {
            return "CMCHKLSTJsonModel";
        }

        /// <summary>
        /// Equality and the hash code below both depend only on SeqNum, so two unsaved items with
        /// SeqNum 0 are equal.
        /// </summary>
        public override bool Equals(object obj) {
            return obj != null && obj is CMCHKLSTJsonModel && ((CMCHKLSTJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode() {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Never returns null: a null input gives an empty list, and null entries become defaulted
        /// objects.
        /// </summary>
        public static List<CMCHKLSTJsonModel> ToJsonModel(List<CMCHKLST> models) {
            List<CMCHKLSTJsonModel> jsonModels = new List<CMCHKLSTJsonModel>();
            if (models != null) {
                foreach (CMCHKLST model in models) {
                    jsonModels.Add(new CMCHKLSTJsonModel(model));
                }
            }
            return jsonModels;
        }

        #endregion
    }
}
