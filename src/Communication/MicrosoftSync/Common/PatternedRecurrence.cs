/*
 * JSON model pairing how an event repeats with how long it repeats, under the "pattern" and
 * "range" keys.
 */
using Zenlavo.JsonModel.Converters;
using Newtonsoft.Json;

namespace Zenlavo.Communication.MicrosoftSync.Common
{
   [JsonObject]
    public class PatternedRecurrence
    {
        private RecurrencePattern _recurrencePattern;
        private RecurrenceRange _recurrenceRange;

        /// <summary>
        /// Both parts are created up front, so JSON missing either key still gives non-null
        /// objects; an explicit JSON null would replace them.
        /// </summary>
        [JsonConstructor]
        public PatternedRecurrence()
        {
            this._recurrencePattern = new RecurrencePattern();
            this._recurrenceRange = new RecurrenceRange();
        }

        [JsonProperty("pattern")]
        public RecurrencePattern RecurrencePattern
        {
            get { return _recurrencePattern; }
            set { _recurrencePattern = value; }
        }

        [JsonProperty("range")]
        public RecurrenceRange RecurrenceRange
        {
            get { return _recurrenceRange; }
            set { _recurrenceRange = value; }
        }

    }
}
