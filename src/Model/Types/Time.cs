/*
 * Holds a time of day as hour, minute and second, with no date. A Time can be built from the
 * current clock, from a DateTime, from its three parts, or from two database forms: an integer
 * count of hundredths of a second since midnight, or an HHMMSS string. The methods convert it back
 * to those forms, to display strings, or to a DateTime by adding a date. JSON serialization goes
 * through ZenlavoTimeConverter.
 */
using System;
using Zenlavo.JsonModel.Converters;
using Newtonsoft.Json;
using Zenlavo.Utility;

namespace Zenlavo.Model.Types
{
    [JsonConverter(typeof(ZenlavoTimeConverter))]
    public class Time
    {
        #region "Constructors"

        public Time()
        {
            DateTime now = DateTime.Now;
            this.Hour = now.Hour;
            this.Minute = now.Minute;
            this.Second = now.Second;
        }

        public Time(DateTime dateTime)
        {
            this.Hour = dateTime.Hour;
            this.Minute = dateTime.Minute;
            this.Second = dateTime.Second;
        }

        /// <summary>
        /// The parts are not range-checked. Values such as hour 25 are kept, and later throw
        /// ArgumentOutOfRangeException when AsDateTime, Subtract or CompareTo builds a DateTime
        /// from them.
        /// </summary>
        public Time(int hour, int minute, int second)
        {
            this.Hour = hour;
            this.Minute = minute;
            this.Second = second;
        }

        /// <summary>
        /// The integer is turned into a string and parsed on the hundredths-of-a-second path, not
        /// as HHMMSS.
        /// </summary>
        public Time(int zenlavoTime) : this(zenlavoTime.ToString(), false) { }

        /// <summary>
        /// A null or empty string leaves all three parts at 0, which is midnight.
        /// </summary>
        public Time(string zenlavoTimeString, bool isHHMMSS = false)
        {
            if (zenlavoTimeString != null && zenlavoTimeString.Length > 0)
            {
                try
                {
                    if (isHHMMSS)
                    {
                        // A short string is padded with zeros on the right. For example, "0930"
                        // becomes "093000", which is 09:30:00, and "1" becomes "100000", which is
                        // 10:00:00.
                        zenlavoTimeString = zenlavoTimeString.PadRight(6, '0');

                        // Each two-character group goes through ConvertType with 0 as the
                        // fallback.
                        this.Hour = Utilities.ConvertType<int>(zenlavoTimeString.Substring(0, 2), 0);
                        this.Minute = Utilities.ConvertType<int>(zenlavoTimeString.Substring(2, 2), 0);
                        this.Second = Utilities.ConvertType<int>(zenlavoTimeString.Substring(4, 2), 0);

                        // An hour above 23 resets the whole time to midnight.
                        if (this.Hour > 23)
                        {
                            this.Hour = 0;
                            this.Minute = 0;
                            this.Second = 0;
                        }
                        // Minute and second are clamped rather than reset. For example, "126075"
                        // gives 12:59:59.
                        if (this.Minute > 59) { this.Minute = 59; }
                        if (this.Second > 59) { this.Second = 59; }
                    }
                    else
                    {
                        // The number counts hundredths of a second since midnight, and any
                        // hundredths below a whole second are dropped. For example, 4500000 /
                        // 360000 gives hour 12, the remaining 180000 / 6000 gives minute 30, and
                        // the remaining 0 gives second 0.
                        int timeNumber = int.Parse(zenlavoTimeString);
                        this.Hour = timeNumber / 360000;
                        this.Minute = (timeNumber - (this.Hour * 360000)) / 6000;
                        this.Second = (timeNumber - ((this.Hour * 360000) + (this.Minute * 6000))) / 100;
                    }
                }
                catch (Exception ex)
                {
                    // Any parse or substring error, such as text that is not a number, resets the
                    // time to midnight rather than throwing.
                    this.Hour = 0;
                    this.Minute = 0;
                    this.Second = 0;
                }
            }
        }

        #endregion

        #region "Properties"

        public int Hour { get; private set; }
        public int Minute { get; private set; }
        public int Second { get; private set; }

        /// <summary>
        /// Each read builds a new instance from the clock.
        /// </summary>
        public static Time Now { get { return new Time(System.DateTime.Now); } }

        #endregion

        #region "Methods"

        public DateTime AsDateTime()
        {
            // Combines this time with today's date from the local clock.
            return AsDateTime(DateTime.Now);
        }

        public DateTime AsDateTime(Model.Types.Date theDate)
        {
            return new DateTime(theDate.Year, theDate.Month, theDate.Day, Hour, Minute, Second);
        }

        public DateTime AsDateTime(DateTime theDate)
        {
            return new DateTime(theDate.Year, theDate.Month, theDate.Day, Hour, Minute, Second);
        }

        public string ToHHMMSS()
        {
            return String.Format("{0:00}{1:00}{2:00}", Hour, Minute, Second);
        }

        public string ToHHMM()
        {
            return String.Format("{0:00}{1:00}", Hour, Minute);
        }

        public String ToDisplayString()
        {
            return String.Format("{0:00}:{1:00}:{2:00}", Hour, Minute, Second);
        }

        public String ToHoursMinutesString()
        {
            return String.Format("{0:00}:{1:00}", Hour, Minute);
        }

        /// <summary>
        /// The fixed date only serves as a carrier for the time. The format uses a 12-hour clock
        /// with the culture's AM/PM designator and drops the seconds, so 14:05:30 gives "02:05 PM"
        /// in an English culture.
        /// </summary>
        public string ToShortDisplayString()
        {
            DateTime time = new DateTime(2000, 1, 1, this.Hour, this.Minute, this.Second);
            return time.ToString("hh:mm tt");
        }

        /// <summary>
        /// The result is the hundredths-of-a-second count plus 1. For example, 12:30:00 gives
        /// "4500001". Passing that back to Time(int) still gives 12:30:00, because the extra 1 is
        /// below one second and is dropped by the division.
        /// </summary>
        public override string ToString()
        {
            return (Hour * 360000) + (Minute * 6000) + (Second * 100) + 1 + "";
        }

        public int ToCentiseconds()
        {
            return (Hour * 360000) + (Minute * 6000) + (Second * 100) + 1;
        }

        public override bool Equals(object obj)
        {
            if (obj != null && obj is Time)
            {
                Time time = (Time)obj;
                return (time.Hour == this.Hour && time.Minute == this.Minute && time.Second == this.Second);
            }

            return false;
        }

        /// <summary>
        /// Equal times produce equal ToString output, so the hash code agrees with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }

        #endregion

        #region "Methods - Statics"

        /// <summary>
        /// A null, empty or whitespace-only string gives null. Any other string gives a Time, and
        /// text that does not parse becomes midnight because the constructor catches its own
        /// errors.
        /// </summary>
        public static Time TimeOrNullFromDatabase(string timeString, bool asHHMMSS = false)
        {
            try
            {
                if (timeString == null || timeString.Trim().Length == 0) { return null; }
                return new Time(timeString, asHHMMSS);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// A negative value gives null, and 0 gives midnight.
        /// </summary>
        public static Time TimeOrNullFromDatabase(int timeInt)
        {
            try
            {
                if (timeInt < 0) { return null; }
                return new Time(timeInt);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Creates new time from milliseconds in UTC
        /// </summary>
        /// <param name="utcMilliseconds">utc time in milliseconds</param>
        /// <returns></returns>
        public static Time UtcToLocalTime(double utcMilliseconds)
        {
            try
            {
                DateTime utcTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                DateTime offsetTime = utcTime.AddMilliseconds(utcMilliseconds);
                DateTime localTime = offsetTime.ToLocalTime();
                return new Time(localTime.Hour, localTime.Minute, localTime.Second);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Creates new time from UTC DateTime
        /// </summary>
        /// <param name="utcDateTime"></param>
        /// <returns></returns>
        public static Time UtcToLocalTime(DateTime utcDateTime)
        {
            try
            {
                DateTime localTime = utcDateTime.ToLocalTime();
                return new Time(localTime.Hour, localTime.Minute, localTime.Second);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Returns how far value lies after this time on the same day. For example, 08:00:00
        /// followed by a value of 17:30:00 gives 9 hours 30 minutes, while swapped, equal or null
        /// inputs give zero. There is no wrap past midnight.
        /// </summary>
        public TimeSpan Subtract(Time value)
        {
            TimeSpan timeSpan = TimeSpan.Zero;

            try
            {
                if (value != null)
                {
                    DateTime t1 = new DateTime(2000, 1, 1, this.Hour, this.Minute, this.Second);
                    DateTime t2 = new DateTime(2000, 1, 1, value.Hour, value.Minute, value.Second);
                    if (t1 < t2)
                    {
                        timeSpan = t2 - t1;
                    }
                    else
                    {
                        timeSpan = TimeSpan.Zero;
                    }
                }
                else
                {
                    timeSpan = TimeSpan.Zero;
                }
            }
            catch (Exception ex)
            {
                timeSpan = TimeSpan.Zero;
            }

            return timeSpan;
        }
        
        /// <summary>
        /// A null argument throws ArgumentNullException. Otherwise the result is negative, zero or
        /// positive as this time is earlier than, equal to or later than time2 within the day.
        /// </summary>
        public int CompareTo(Time time2)
        {
            if (time2 == null)
            {
                throw new ArgumentNullException();
            }

            DateTime t1 = new DateTime(2000, 1, 1, this.Hour, this.Minute, this.Second);
            DateTime t2 = new DateTime(2000, 1, 1, time2.Hour, time2.Minute, time2.Second);

            return t1.CompareTo(t2);
        }

    }
}
