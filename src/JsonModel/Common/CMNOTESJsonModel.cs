/*
 * Converts CMNOTES records to and from a Newtonsoft.Json shape. It follows the same pattern as the
 * other JSON models: NoteID moves into SeqNum, ViewingRights and RelatedTable go through helpers,
 * and Active is the negation of Status. GenerateModel loads the record for SeqNum, or creates one,
 * and overwrites the mapped fields. Deserialization uses the private constructor, so omitted
 * properties keep its defaults, and SeqNum alone decides equality.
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
    public class CMNOTESJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json builds instances here and then sets only the properties the JSON
        /// contains. Active defaults to false, which GenerateModel turns into Status true when the
        /// payload leaves it out.
        /// </summary>
        [JsonConstructor]
        private CMNOTESJsonModel()
        {
            SeqNum = 0;
            DateCreated = null;
            CreatedBy = "";
            DateEdited = null;
            EditedBy = "";
            ViewingRights = ViewingRights.Public;
            RelatedTable = SourceDestinationTable.Unknown;
            RelatedTableId = 0;
            Recurring = false;
            Note = "";
            TimeCreated = null;
            TimeEdited = null;
            RemarkType = "";
            Active = false;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }
        /// <summary>
        /// Chaining to the defaults first makes a null record produce a default-valued model.
        /// </summary>
        public CMNOTESJsonModel(CMNOTES cmnotes) : this()
        {
            if(cmnotes != null)
            {
                    // SeqNum carries NoteID. GenerateModel writes it back to NoteID and uses it as
                    // the key for CMNOTES.Get.
                    SeqNum= cmnotes.NoteID;
                    DateCreated= cmnotes.DateCreated;
                    CreatedBy= cmnotes.CreatedBy;
                    DateEdited= cmnotes.DateEdited;
                    EditedBy= cmnotes.EditedBy;
                    // The helper converts the record's stored value into the enum. GenerateModel
                    // reverses it with GetViewingRightsByte.
                    ViewingRights= ViewingRightsHelper.GetViewingRights(cmnotes.ViewingRights);
                    RelatedTable= SourceDestinationHelper.Get(cmnotes.RelatedTable);
                    // The JSON property is spelled RelatedTableId while the record's is
                    // RelatedTableID, so the JSON key differs in case from the record field.
                    RelatedTableId= cmnotes.RelatedTableID;
                    Recurring= cmnotes.Recurring;
                    Note= cmnotes.Note;
                    TimeCreated= cmnotes.TimeCreated;
                    TimeEdited= cmnotes.TimeEdited;
                    RemarkType= cmnotes.RemarkType;
                    // Negated: a record with Status false shows as Active true, and GenerateModel
                    // negates again on the way back.
                    Active= !cmnotes.Status;
                    InsertedBy= cmnotes.InsertedBy;
                    InsertedDateTime= cmnotes.InsertedDateTime;
                    LastChangedBy= cmnotes.LastChangedBy;
                    LastChangedDateTime= cmnotes.LastChangedDateTime;
            }
        }
        [JsonProperty]
        public Int32 SeqNum { get; set; }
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
        /// <summary>
        /// The converter receives Public as a constructor argument, the same value the private
        /// constructor assigns.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), ViewingRights.Public)]
        public ViewingRights ViewingRights { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), SourceDestinationTable.Unknown)]
        public SourceDestinationTable RelatedTable { get; set; }
        [JsonProperty]
        public Int32 RelatedTableId { get; set; }
        [JsonProperty]
        public Boolean Recurring { get; set; }
        [JsonProperty]
        public string Note { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time TimeCreated { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time TimeEdited { get; set; }
        [JsonProperty]
        public string RemarkType { get; set; }
        [JsonProperty]
        public Boolean Active { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Starts from the record that CMNOTES.Get returns for SeqNum, or from a new CMNOTES when
        /// Get returns null. DateCreated, CreatedBy, DateEdited and EditedBy are not assigned here,
        /// so they keep the fetched record's values and the JSON values for them are dropped.
        /// </summary>
        public CMNOTES GenerateModel()
        {
            CMNOTES cmnotes = CMNOTES.Get(SeqNum);
            if (cmnotes == null) { cmnotes = new CMNOTES(); }

            cmnotes.NoteID= SeqNum;
            cmnotes.ViewingRights= ViewingRightsHelper.GetViewingRightsByte(ViewingRights);
            cmnotes.RelatedTable= SourceDestinationHelper.Get(RelatedTable);
            cmnotes.RelatedTableID= RelatedTableId;
            cmnotes.Recurring= Recurring;
            cmnotes.Note= Note;
            cmnotes.TimeCreated= TimeCreated;
            cmnotes.TimeEdited= TimeEdited;
            cmnotes.RemarkType= RemarkType;
            // This reverses the constructor's negation: Active true gives Status false.
            cmnotes.Status= !Active;
            cmnotes.InsertedBy= InsertedBy;
            cmnotes.InsertedDateTime= InsertedDateTime;
            cmnotes.LastChangedBy= LastChangedBy;
            cmnotes.LastChangedDateTime= LastChangedDateTime;
            
            return cmnotes;
        }

        public override string ToString()
        {
            return "CMNOTESJsonModel";
        }

        /// <summary>
        /// Models with equal SeqNum compare equal regardless of their other properties, and null or
        /// other types compare unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is CMNOTESJsonModel && ((CMNOTESJsonModel)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// Hashes SeqNum to stay consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list yields an empty list, and null elements become default-valued models in the
        /// same position.
        /// </summary>
        public static List<CMNOTESJsonModel> ToJsonModel(List<CMNOTES> models)
        {
            List<CMNOTESJsonModel> jsonModels = new List<CMNOTESJsonModel>();

            if (models != null)
            {
                foreach (CMNOTES item in models)
                {
                    jsonModels.Add(new CMNOTESJsonModel(item));
                }
            }

            return jsonModels;
        }
    }
}
