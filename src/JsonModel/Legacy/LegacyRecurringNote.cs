/*
 * Maps a StandardNote into a read-only JSON object holding its sequence number, note number,
 * description and text.
 */
using Zenlavo.Model.Common;

using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Legacy
{
    /// <summary>
    /// LegacyRecurringNote
    /// </summary>
    [JsonObject]
    public class LegacyRecurringNote
    {
        #region constructors

        [JsonConstructor]
        private LegacyRecurringNote()
        {
            SeqNum = 0;
            NoteNumber = 0;
            Description = "";
            Note = "";
        }

        /// <summary>
        /// A null note leaves the defaults of zero and empty strings; otherwise DescriptionNumber
        /// becomes NoteNumber and TheNote becomes Note.
        /// </summary>
        public LegacyRecurringNote(StandardNote standardNote)
            : this()
        {
            if (standardNote != null)
            {
                this.SeqNum = standardNote.SequenceNumber;
                this.NoteNumber = standardNote.DescriptionNumber;
                this.Description = standardNote.Description;
                this.Note = standardNote.TheNote;
            }
        }

        #endregion

        #region properties

        [JsonProperty]
        public int SeqNum { get; private set; }
        [JsonProperty]
        public int NoteNumber { get; private set; }
        [JsonProperty]
        public string Description { get; private set; }
        [JsonProperty]
        public string Note { get; private set; }

        #endregion
    }
}
