/*
 * Converts a VProjectNote record to and from a JSON-serializable shape with Newtonsoft.Json,
 * following the same pattern as the project model. The private constructor sets defaults for
 * deserialization, and the public constructor and ToJsonModel copy from stored notes.
 * GenerateModel writes the values back onto the note found by NoteID, or onto a new one. Identity
 * is based on NoteID only.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class VProjectNoteJsonModel
    {
        /// <summary>
        /// Newtonsoft calls this constructor before applying the JSON, so any key the JSON omits
        /// keeps these defaults.
        /// </summary>
        [JsonConstructor]
        private VProjectNoteJsonModel()
        {
            NoteID = 0;
            ProjectOverviewID = 0;
            ProjectID = 0;
            Date = null;
            Note = "";
            UnusedString = "";
            Type = false;
            OEExport = false;
            RelatedTableType = false;
            RelatedTableID = 0;
            Recurring = false;
            // Content defaults to null, unlike the other strings, which default to "", so a
            // missing Content key serializes back as null.
            Content = null;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// A null note leaves every default in place, so ToJsonModel produces a default entry for a
        /// null list item.
        /// </summary>
        public VProjectNoteJsonModel(VProjectNote vprojectnote) : this()
        {
            if (vprojectnote != null)
            {
                this.NoteID = vprojectnote.NoteID;
                this.ProjectOverviewID = vprojectnote.ProjectOverviewID;
                this.ProjectID = vprojectnote.ProjectID;
                this.Date = vprojectnote.Date;
                this.Note = vprojectnote.Note;
                this.UnusedString = vprojectnote.UnusedString;
                this.Type = vprojectnote.Type;
                this.OEExport = vprojectnote.OEExport;
                this.RelatedTableType = vprojectnote.RelatedTableType;
                this.RelatedTableID = vprojectnote.RelatedTableID;
                this.Recurring = vprojectnote.Recurring;
                this.Content = vprojectnote.Content;
                this.InsertedBy = vprojectnote.InsertedBy;
                this.InsertedDateTime = vprojectnote.InsertedDateTime;
                this.LastChangedBy = vprojectnote.LastChangedBy;
                this.LastChangedDateTime = vprojectnote.LastChangedDateTime;
            }
        }
        #region Properties

        [JsonProperty]
        public int NoteID { get; set; }
        [JsonProperty]
        public int ProjectOverviewID { get; set; }
        [JsonProperty]
        public int ProjectID { get; set; }
        /// <summary>
        /// The date uses ZenlavoDateConverter. A null date stays null in both directions.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date Date { get; set; }
        [JsonProperty]
        public string Note { get; set; }
        [JsonProperty]
        public string UnusedString { get; set; }
        [JsonProperty]
        public bool Type { get; set; }
        [JsonProperty]
        public bool OEExport { get; set; }
        [JsonProperty]
        public bool RelatedTableType { get; set; }
        [JsonProperty]
        public int RelatedTableID { get; set; }
        [JsonProperty]
        public bool Recurring { get; set; }
        [JsonProperty]
        public string Content { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        #endregion

        /// <summary>
        /// Looks up the note by NoteID and overwrites every mapped field, including Content and the
        /// audit fields. Fields absent from the JSON therefore replace stored values with their
        /// defaults.
        /// </summary>
        public VProjectNote GenerateModel()
        {
            VProjectNote vprojectnote = VProjectNote.Get(this.NoteID);

            // When no stored note is returned, a new VProjectNote is filled instead; it is not
            // saved within this method.
            if (vprojectnote == null)
            {
                vprojectnote = new VProjectNote();
            }
            vprojectnote.NoteID = this.NoteID;
            vprojectnote.ProjectOverviewID = this.ProjectOverviewID;
            vprojectnote.ProjectID = this.ProjectID;
            vprojectnote.Date = this.Date;
            vprojectnote.Note = this.Note;
            vprojectnote.UnusedString = this.UnusedString;
            vprojectnote.Type = this.Type;
            vprojectnote.OEExport = this.OEExport;
            vprojectnote.RelatedTableType = this.RelatedTableType;
            vprojectnote.RelatedTableID = this.RelatedTableID;
            vprojectnote.Recurring = this.Recurring;
            vprojectnote.Content = this.Content;
            vprojectnote.InsertedBy = this.InsertedBy;
            vprojectnote.InsertedDateTime = this.InsertedDateTime;
            vprojectnote.LastChangedBy = this.LastChangedBy;
            vprojectnote.LastChangedDateTime = this.LastChangedDateTime;

            return vprojectnote;
        }

        public override string ToString()
        {
            return "VProjectNoteJsonModel";
        }

        /// <summary>
        /// Notes with equal NoteID are equal whatever their other fields, so all unsaved notes with
        /// NoteID 0 match one another.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is VProjectNoteJsonModel &&
                ((VProjectNoteJsonModel)obj).NoteID == this.NoteID;
        }

        public override int GetHashCode()
        {
            return this.NoteID.GetHashCode();
        }

        /// <summary>
        /// A null input returns an empty list, and the notes keep their original order.
        /// </summary>
        public static List<VProjectNoteJsonModel> ToJsonModel(List<VProjectNote> models)
        {
            List<VProjectNoteJsonModel> jsonModels = new List<VProjectNoteJsonModel>();
            if (models != null)
            {
                foreach (VProjectNote model in models)
                {
                    jsonModels.Add(new VProjectNoteJsonModel(model));
                }
            }
            return jsonModels;
        }
    }
}
