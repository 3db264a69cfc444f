/*
 * JSON model of a recurrence rule: the pattern type, the interval between occurrences, and the day
 * of month, month, weekdays and week index that select matching dates. Each enum property goes
 * through ZenlavoEnumConverter, which is given the same value the constructor assigns to that
 * field. The weekday list is written as names.
 */
using Zenlavo.JsonModel.Converters;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.Communication.MicrosoftSync.Common
{

    [JsonObject]
    public class RecurrencePattern
    {
        private RecurrencePatternType _type;
        private int _interval;
        private int _dayOfMonth;
        private int _month;
        private List<DayOfWeek> _daysOfWeek;
        private DayOfWeek _firstDayOfWeek;
        private WeekIndex _weekIndex;

        /// <summary>
        /// Defaults are Daily, interval 0, day of month 1, month 1, no weekdays, Monday as first
        /// day of week, and the first week index. Keys absent from the JSON keep these values.
        /// </summary>
        [JsonConstructor]
        public RecurrencePattern()
        {
            this._type = RecurrencePatternType.Daily;
            this._interval = 0;
            this._dayOfMonth = 1;
            this._month = 1;
            this._daysOfWeek = new List<DayOfWeek>();
            this._firstDayOfWeek = DayOfWeek.Monday;
            this._weekIndex = WeekIndex.First;
        }

        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), RecurrencePatternType.Daily)]
        public RecurrencePatternType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        [JsonProperty]
        public int Interval
        {
            get { return _interval; }
            set { _interval = value; }
        }

        [JsonProperty]
        public int DayOfMonth
        {
            get { return _dayOfMonth; }
            set { _dayOfMonth = value; }
        }

        [JsonProperty]
        public int Month
        {
            get { return _month; }
            set { _month = value; }
        }

        /// <summary>
        /// StringEnumConverter is applied to each list item, so DayOfWeek values travel as names
        /// such as "Monday" rather than as numbers.
        /// </summary>
        [JsonProperty(ItemConverterType = typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public List<DayOfWeek> DaysOfWeek { get => _daysOfWeek; set => _daysOfWeek = value; }

        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), DayOfWeek.Monday)]
        public DayOfWeek FirstDayOfWeek { get => _firstDayOfWeek; set => _firstDayOfWeek = value; }

        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), WeekIndex.First)]
        public WeekIndex WeekIndex { get => _weekIndex; set => _weekIndex = value; }
    }
}
