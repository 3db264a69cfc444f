using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// The JSON form of a note attached to a home buyer, linked through HomeBuyerID.
    /// </summary>
    [JsonObject]
    public class YNoteJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json uses this constructor, so a missing JSON field gives "" for text, 0 for
        /// IDs and null for dates.
        /// </summary>
        [JsonConstructor]
        private YNoteJsonModel()
        {
            NoteID = 0;
            HomeBuyerID = 0;
            Type = "";
            Date = null;
            Note = "";
            SelectorType = "";
            UnusedString = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// A null note leaves the constructor defaults in place, with NoteID 0.
        /// </summary>
        public YNoteJsonModel(YNote ynote)
            : this()
        {
            if (ynote != null)
            {
                NoteID = ynote.NoteID;
                HomeBuyerID = ynote.HomeBuyerID;
                Type = ynote.Type;
                Date = ynote.Date;
                Note = ynote.Note;
                SelectorType = ynote.SelectorType;
                UnusedString = ynote.UnusedString;
                InsertedBy = ynote.InsertedBy;
                InsertedDateTime = ynote.InsertedDateTime;
                LastChangedBy = ynote.LastChangedBy;
                LastChangedDateTime = ynote.LastChangedDateTime;
            }
        }

        /// <summary>
        /// the database auto-genearted key
        /// </summary>
        [JsonProperty]
        public int NoteID { get; set; }
        /// <summary>
        /// the database key to the HomeBuyer this note is attached to
        /// </summary>
        [JsonProperty]
        public int HomeBuyerID { get; set; }
        /// <summary>
        /// A,O,R
        /// </summary>
        [JsonProperty]
        public string Type { get; set; }
        /// <summary>
        /// the date the note was created
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date Date { get; set; }
        /// <summary>
        /// the text of the note
        /// </summary>
        [JsonProperty]
        public string Note { get; set; }
        /// <summary>
        /// the source type of the note
        /// </summary>
        [JsonProperty]
        public string SelectorType { get; set; }
        /// <summary>
        /// retired
        /// </summary>
        [JsonProperty]
        public string UnusedString { get; set; }
        /// <summary>
        /// the worker who inserted this record into the database
        /// </summary>
        [JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// the date and time of insertion
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        /// <summary>
        /// the last worker who changed this record
        /// </summary>
        [JsonProperty]
        public string LastChangedBy { get; set; }
        /// <summary>
        /// the date and time of last change
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Loads the note by NoteID and overwrites every field, or makes a new note when none is
        /// found. Nothing is saved here.
        /// </summary>
        public YNote GenerateModel()
        {
            YNote ynote = YNote.Get(NoteID);

            if (ynote == null)
            {
                ynote = new YNote();
            }

            // Audit fields are overwritten as well, so callers have to send them back unchanged to
            // keep them.
            ynote.NoteID = NoteID;
            ynote.HomeBuyerID = HomeBuyerID;
            ynote.Type = Type;
            ynote.Date = Date;
            ynote.Note = Note;
            ynote.SelectorType = SelectorType;
            ynote.UnusedString = UnusedString;
            ynote.InsertedBy = InsertedBy;
            ynote.InsertedDateTime = InsertedDateTime;
            ynote.LastChangedBy = LastChangedBy;
            ynote.LastChangedDateTime = LastChangedDateTime;
            return ynote;
        }

        public override string ToString()
        {
            return "YNoteJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Equality uses only NoteID, so all unsaved notes (ID 0) count as equal.
            return obj != null && obj is YNoteJsonModel && ((YNoteJsonModel)obj).NoteID == this.NoteID;
        }

        public override int GetHashCode()
        {
            return NoteID.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list, and null entries become default notes.
        /// </summary>
        public static List<YNoteJsonModel> ToJsonModel(List<YNote> models)
        {
            List<YNoteJsonModel> jsonmodels = new List<YNoteJsonModel>();
            if (models != null)
            {
                foreach (YNote model in models)
                {
                    jsonmodels.Add(new YNoteJsonModel(model));
                }
            }
            return jsonmodels;
        }
    }
}
