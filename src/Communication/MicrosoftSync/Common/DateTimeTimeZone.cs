/*
 * Pairs a date-time with a time-zone name for JSON. Both public constructors convert the value to
 * universal time and label the zone "UTC".
 */
using Newtonsoft.Json;
using Zenlavo.Model.Types;
using System;

namespace Zenlavo.Communication.MicrosoftSync.Common
{
    [JsonObject]
    public class DateTimeTimeZone
    {

        private DateTime? _dateTime;
        private string _timezone;

        [JsonConstructor]
        private DateTimeTimeZone()
        {
            _dateTime = null;
            _timezone = "";
        }

        /// <summary>
        /// ToUniversalTime shifts the value according to its Kind: a local 09:00 at UTC+2 becomes
        /// 07:00, while a UTC value is kept as is.
        /// </summary>
        public DateTimeTimeZone(DateTime dateTime) : this()
        {
            _dateTime = dateTime.ToUniversalTime();
            _timezone = "UTC";
        }

        /// <summary>
        /// With a null date, the value stays null and the zone stays empty. A null time adds
        /// nothing to the date, while 14:30:05 adds 14 h 30 min 5 s before the conversion.
        /// </summary>
        public DateTimeTimeZone(Date date, Time time) : this()
        {

            if (date != null)
            {
                DateTime newDateTime = date.ToDateTime();

                if (time != null)
                {
                    TimeSpan timeSpan = new TimeSpan(time.Hour, time.Minute, time.Second);
                    newDateTime += timeSpan;
                }

                _dateTime = newDateTime.ToUniversalTime();
                _timezone = "UTC";
            }

        }

        [JsonProperty]
        public DateTime? DateTime { get => _dateTime; set => _dateTime = value; }
        [JsonProperty]
        public string TimeZone { get => _timezone; set => _timezone = value; }
    }
}
