/*
 * JSON model of how far a recurrence runs: its range type, optional start and end dates, and an
 * occurrence count.
 */
using Zenlavo.JsonModel.Converters;
using System;
using Newtonsoft.Json;

namespace Zenlavo.Communication.MicrosoftSync.Common
{
    [JsonObject]
    public class RecurrenceRange
    {
        private RecurrenceRangeType _type;
        private DateTime? _startDate;
        private DateTime? _endDate;
        private int _numberOfOccurences;

        /// <summary>
        /// Starts as Numbered with no dates and zero occurrences; keys absent from the JSON keep
        /// these values.
        /// </summary>
        [JsonConstructor]
        public RecurrenceRange()
        {
            this._type = RecurrenceRangeType.Numbered;
            this._startDate = null;
            this._endDate = null;
            this._numberOfOccurences = 0;
        }

        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), RecurrenceRangeType.Numbered)]
        public RecurrenceRangeType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Nullable so a range without a start or end date can be represented; with no
        /// NullValueHandling set, null dates are written as JSON null.
        /// </summary>
        [JsonProperty]
        public DateTime? StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }

        [JsonProperty]
        public DateTime? EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }

        [JsonProperty]
        public int NumberOfOccurences
        {
            get { return _numberOfOccurences; }
            set { _numberOfOccurences = value; }
        }
    }
}
