/*
 * Wraps a System.DateTime as a calendar date and converts it to and from the forms the model uses:
 * eight-digit yyyyMMdd text or integers, a day count from 1800-12-28, slash-delimited strings and
 * culture short-date strings. Constructors, the static factories and the explicit string cast all
 * fill the single private DateTime, and most conversions read it back through Year, Month and Day.
 * AddHours, AddDays, AddMonths and AddYears change the instance in place and return it, while Copy
 * and the static boundary helpers build new instances. BuildDateString and DateForFlag choose
 * among the month, quarter and year boundary helpers by an enum value. Equals, the comparison
 * operators and CompareTo compare the stored ticks and accept null without throwing.
 */
using static Zenlavo.Database.DbLogon;
using System;
using System.Globalization;
using System.Linq;
using Zenlavo.Utility;
using Zenlavo.Model.Flags;
using Zenlavo.JsonModel.Converters;
using Newtonsoft.Json;

namespace Zenlavo.Model.Types
{
    /// <summary>
    /// Serialization goes through ZenlavoDateConverter, so JSON form is decided there and not by
    /// the public properties here.
    /// </summary>
    [JsonConverter(typeof(ZenlavoDateConverter))]
    public class Date : IComparable, IConvertible
    {
        /// <summary>
        /// Holds the value. Constructors that take a date or its parts keep it at midnight, but the
        /// parameterless constructor and AddHours leave a time of day in it. Equals, the operators
        /// and CompareTo compare its full ticks, while ToString, GetHashCode and the text
        /// conversions see only the date part.
        /// </summary>
        private DateTime DateTime { get; set; }

        // default min/max dates
        public const int ZENLAVO_DEFAULT_MIN_YEAR = 1980;
        public const int ZENLAVO_DEFAULT_MIN_MONTH = 1;
        public const int ZENLAVO_DEFAULT_MIN_DAY = 1;

        /// <summary>
        /// The bounds 1980-01-01 and 2079-12-31 are built fresh by MinZenlavoDate and
        /// MaxZenlavoDate. The minimum year is also the ParseDateString fallback and the value
        /// CompareTo uses for a null or non-Date.
        /// </summary>
        public const int ZENLAVO_DEFAULT_MAX_YEAR = 2079;
        public const int ZENLAVO_DEFAULT_MAX_MONTH = 12;
        public const int ZENLAVO_DEFAULT_MAX_DAY = 31;

        #region Constructors

        public Date()
        {
            // Unlike every other constructor, this keeps the current time of day, so new Date() is
            // not equal to Date.Now unless the clock reads exactly midnight.
            this.DateTime = System.DateTime.Now;
        }

        public Date(Date date)
        {
            // Rebuilding from Year, Month and Day drops any time of day the source carried, so the
            // copy compares unequal to a source made by new Date() or AddHours.
            this.DateTime = new System.DateTime(date.DateTime.Year, date.DateTime.Month, date.DateTime.Day);
        }

        public Date(System.DateTime dateTime)
        {
            // Only the calendar date is kept; the hour, minute, second and Kind of the argument
            // are discarded.
            this.DateTime = new System.DateTime(dateTime.Year, dateTime.Month, dateTime.Day);
        }

        public Date(int year, int month, int day)
        {
            // Out-of-range parts, such as month 13 or 2023-02-29, throw
            // ArgumentOutOfRangeException from System.DateTime; the static factories catch this
            // and return null.
            this.DateTime = new System.DateTime(year, month, day);
        }

        public Date(string zenlavoDateString)
        {
            // Follows ParseDateString: eight digits give that yyyyMMdd date, and blank,
            // non-numeric or wrong-length text gives 1980-01-01. Eight digits with an impossible
            // month or day throw.
            this.ParseDateString(zenlavoDateString);
        }

        public Date(int zenlavoDateInt, bool asClarionStandardDate)
        {
            // With the flag false the integer is read as yyyyMMdd: 20240305 becomes "20240305" and
            // then 2024-03-05. Fewer digits, such as 800101, fall to the 1980-01-01 default.
            if (!asClarionStandardDate)
            {
                ParseDateString(zenlavoDateInt.ToString());
            }
            else
            {
                // With the flag true the value is a day count after 1800-12-28, with
                // ZENLAVO_DEFAULT_MAX_MONTH supplying the 12. A count of 1 gives 1800-12-29 and
                // negative counts go earlier; ToClarionInt is the inverse.
                DateTime referenceDate = new System.DateTime(1800, ZENLAVO_DEFAULT_MAX_MONTH, 28);
                this.DateTime = referenceDate.AddDays(zenlavoDateInt);
            }
        }

        private void ParseDateString(string zenlavoDateString)
        {
            int value;
            // int.TryParse also accepts surrounding whitespace and a leading sign, so " 20240305 "
            // passes here and is trimmed to eight characters below. A null string is replaced by
            // "", so the Trim cannot throw.
            if (string.IsNullOrWhiteSpace(zenlavoDateString) || !int.TryParse(zenlavoDateString, out value))
            {
                zenlavoDateString = "";
            }
            zenlavoDateString = zenlavoDateString.Trim();

            // Only exactly eight characters are split as yyyy, MM and dd. An impossible month or
            // day, e.g. 20241301, throws ArgumentOutOfRangeException from System.DateTime.
            if (zenlavoDateString != "" && zenlavoDateString.Length == 8)
            {
                this.DateTime = new System.DateTime(Convert.ToInt32(zenlavoDateString.Substring(0, 4)),
                                                    Convert.ToInt32(zenlavoDateString.Substring(4, 2)),
                                                    Convert.ToInt32(zenlavoDateString.Substring(6, 2)));
            }
            else
            {
                // Blank, non-numeric and wrong-length input all land on 1980-01-01 instead of
                // failing, so a bad string and a stored 19800101 give equal Dates.
                this.DateTime = new System.DateTime(ZENLAVO_DEFAULT_MIN_YEAR, 1, 1);
            }
        }

        #endregion

        #region Properties

        public int Year
        {
            get { return this.DateTime.Year; }
        }

        public int Month
        {
            get { return this.DateTime.Month; }
        }

        public int Day
        {
            get { return this.DateTime.Day; }
        }

        public int DayOfWeek
        {
            // Casts the System.DayOfWeek enum, so 0 is Sunday and 6 is Saturday.
            get { return (int)this.DateTime.DayOfWeek; }
        }

        public string DayOfWeekString
        {
            // Uses the current culture's day name in upper case, so it can differ from the fixed
            // English names that GetDayofWeek returns.
            get { return this.DateTime.ToString("dddd").ToUpper(); }
        }

        public bool IsLeapYear
        {
            get { return System.DateTime.IsLeapYear(this.Year); }
        }

        public bool IsFirstDayOfMonth
        {
            get { return this.Day == 1; }
        }

        public bool IsLastDayOfMonth
        {
            // DaysInMonth accounts for leap years, so 2024-02-28 is not the last day of its month
            // but 2023-02-28 is.
            get { return this.Day == System.DateTime.DaysInMonth(this.Year, this.Month); }
        }

        #endregion

        #region Conversion Methods

        /// <summary>
        /// yyyyMMdd with zero padding, e.g. 2024-03-05 gives "20240305"; ParseDateString and
        /// ToZenlavoInt rely on this shape.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0:0000}{1:00}{2:00}", this.Year, this.Month, this.Day);
        }

        public string ToSlashDelimitedDDMMYYYY()
        {
            // 2024-03-05 gives "05/03/2024", the day-first order that DateFromFormattedString
            // reads back when UseEnglishDates is set.
            return string.Format("{0:00}/{1:00}/{2:0000}", this.Day, this.Month, this.Year);
        }

        public string ToSlashDelimitedMMDDYYYY()
        {
            // 2024-03-05 gives "03/05/2024", the month-first order that DateFromFormattedString
            // reads when UseEnglishDates is off.
            return string.Format("{0:00}/{1:00}/{2:0000}", this.Month, this.Day, this.Year);
        }

        public int ToZenlavoInt()
        {
            // Parses the yyyyMMdd text back to an integer, e.g. 2024-03-05 to 20240305, with -1
            // given as the ConvertType fallback. A -1 result is reported as 0, the same value
            // DateFromInt treats as no date.
            int value = Utilities.ConvertType(this.ToString(), -1);
            if (value == -1)
            {
                value = 0;
            }
            return value;
        }

        public int ToClarionInt()
        {
            DateTime startDate = new System.DateTime(1800, ZENLAVO_DEFAULT_MAX_MONTH, 28);
            // Counts whole days from 1800-12-28, the reference the int constructor adds to.
            // Rebuilding at midnight drops the time, so TotalDays is already whole: 1800-12-29
            // gives 1, and dates before the reference give negatives.
            return Convert.ToInt32(Math.Truncate((new System.DateTime(this.Year, this.Month, this.Day) - startDate).TotalDays));
        }

        public string ToShortDateString()
        {
            // Uses the current culture's short date pattern, so the text varies between machines;
            // the time is dropped.
            return new System.DateTime(Year, Month, Day).ToShortDateString();
        }

        public string ToYearMonth()
        {
            // 2024-03-05 gives "202403", with the month padded to two digits.
            string value = "";
            if (Year != 0)
                value = Year.ToString() + Month.ToString().PadLeft(2, '0');
            return value;
        }

        public int ToYearMonthToInt()
        {
            // 2024-03-05 gives 202403; the TryParse fallback keeps 0 if the text does not parse.
            string value = "0";
            int returnValue = 0;
            if (Year != 0)
                value = Year.ToString() + Month.ToString().PadLeft(2, '0');
            if (!int.TryParse(value, out returnValue))
                returnValue = 0;
            return returnValue;
        }

        public string ToDDMMYY()
        {
            string value = "";
            // 2024-03-05 gives "050324"; Substring(2, 2) takes the last two digits of a four-digit
            // year.
            if (Year != 0)
                value = Day.ToString().PadLeft(2, '0') + Month.ToString().PadLeft(2, '0') + Year.ToString().Substring(2, 2);
            return value;
        }

        public string ToMMDDYY()
        {
            string value = "";
            // 2024-03-05 gives "030524", month first and a two-digit year last.
            if (Year != 0)
                value = Month.ToString().PadLeft(2, '0') + Day.ToString().PadLeft(2, '0') + Year.ToString().Substring(2, 2);
            return value;
        }

        public string ToYYMMDD()
        {
            string value = "";
            // 2024-03-05 gives "240305", with the two-digit year first.
            if (Year != 0)
                value = Year.ToString().Substring(2, 2) + Month.ToString().PadLeft(2, '0') + Day.ToString().PadLeft(2, '0');
            return value;
        }

        #endregion

        #region Date Math

        // add some time to this date and return it
        public Date AddHours(double value)
        {
            // Replaces the stored time of day with the current wall-clock time before adding, so
            // the result depends on when this runs. For example, 2024-03-05 at 22:30 plus 3 hours
            // becomes 2024-03-06 01:30. The instance itself changes and is returned for chaining.
            DateTime time = DateTime.Now;
            this.DateTime = new System.DateTime(this.Year, this.Month, this.Day, time.Hour, time.Minute, time.Second).AddHours(value);
            return this;
        }

        public Date AddDays(double value)
        {
            // Keeps any stored time of day and changes this instance in place, so use Copy first
            // when the original must stay. For example, 2024-03-05 with AddDays(-5) becomes
            // 2024-02-29.
            this.DateTime = this.DateTime.AddDays(value);
            return this;
        }

        public Date AddMonths(int value)
        {
            // System.DateTime clamps the day to the length of the target month: 2024-01-31 plus
            // one month gives 2024-02-29.
            this.DateTime = this.DateTime.AddMonths(value);
            return this;
        }

        public Date AddYears(int value)
        {
            // Clamps the same way: 2024-02-29 plus one year gives 2025-02-28.
            this.DateTime = this.DateTime.AddYears(value);
            return this;
        }

        // general methods

        public DateTime ToDateTime()
        {
            // Returns the stored ticks, including any time of day, in a System.DateTime whose Kind
            // is Unspecified.
            return new System.DateTime(this.DateTime.Ticks);
        }

        #endregion

        #region relational methods

        // compares the date not the time
        public override bool Equals(object obj)
        {
            // Compares the full stored ticks, so a Date carrying a time of day from new Date() or
            // AddHours is not equal to the same day at midnight. A null or non-Date argument gives
            // false.
            if (obj != null && obj is Date)
            {
                return ((Date)obj).DateTime.Ticks == this.DateTime.Ticks;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Hashes the yyyyMMdd text; Dates that Equals calls equal share ticks, so they share
            // this text and hash.
            return this.ToString().GetHashCode();
        }

        #endregion

        #region Utility Methods

        public static string GetDayofWeek(Date inDate)
        {
            string day = "";

            if (inDate != null)
            {
                // Maps the ToClarionInt day count modulo 7 to fixed English names, with remainder
                // 0 as SUNDAY. C# % keeps the sign, so a count of -1 gives -1, matches no case and
                // returns "", as null input does.
                switch (inDate.ToClarionInt() % 7)
                {
                    case 0:
                        day = "SUNDAY";
                        break;
                    case 1:
                        day = "MONDAY";
                        break;
                    case 2:
                        day = "TUESDAY";
                        break;
                    case 3:
                        day = "WEDNESDAY";
                        break;
                    case 4:
                        day = "THURSDAY";
                        break;
                    case 5:
                        day = "FRIDAY";
                        break;
                    case 6:
                        day = "SATURDAY";
                        break;
                }
            }

            return day;
        }

        public string ToMonthYearVerbose()
        {
            // Takes the month name from the current culture, e.g. "March 2024" under an English
            // culture.
            return this.DateTime.ToString("MMMM yyyy");
        }

        public static Date FromDateTimeString(string dateTimeString)
        {
            Date date = null;

            // create the date out of the string
            if (!string.IsNullOrWhiteSpace(dateTimeString))
            {
                try
                {
                    // System.DateTime.Parse uses the current culture, and the Date(DateTime)
                    // constructor drops the time part. A parse failure yields null instead of
                    // throwing, and blank input also returns null.
                    date = new Date(System.DateTime.Parse(dateTimeString));
                }
                catch (Exception)
                {
                    date = null;
                }
            }

            return date;
        }

        public static Date DateFromFormattedString(string dateString)
        {
            Date date = null;
            string[] split = null;

            if (dateString != null && !string.IsNullOrWhiteSpace(dateString))
            {
                // A '/' is chosen before '\' as the delimiter. With neither, split stays null and
                // the string is read below as fixed-position digits.
                try
                {
                    // check for special delimiters based on ToSlashDelimited
                    if (dateString.Contains("/"))
                        split = dateString.Split('/');
                    else if (dateString.Contains(@"\"))
                        split = dateString.Split('\\');

                    int month, day, year;

                    // if we have a split set, use that
                    if (split != null)
                    {
                        // if we are using the English DD-MM-YYYY format; adjust accordingly
                        if (SystemConfiguration.CommonSettings.UseEnglishDates)
                        {
                            // Day first: with UseEnglishDates, "05/03/2024" gives day 5 and month
                            // 3. A missing third part throws IndexOutOfRangeException, which the
                            // catch turns into null.
                            day = Convert.ToInt32(split[0]);
                            month = Convert.ToInt32(split[1]);
                            year = Convert.ToInt32(split[2]);
                        }
                        else
                        {
                            // Month first otherwise: "03/05/2024" gives month 3 and day 5. Parts
                            // are not padded or length-checked, so "3/5/24" gives year 24.
                            day = Convert.ToInt32(split[1]);
                            month = Convert.ToInt32(split[0]);
                            year = Convert.ToInt32(split[2]);
                        }
                    }
                    else if (SystemConfiguration.CommonSettings.UseEnglishDates)
                    {
                        // Undelimited input is read as DDMMYYYY and needs at least eight
                        // characters; shorter text makes Substring throw, and the result is null.
                        day = Convert.ToInt32(dateString.Substring(0, 2));
                        month = Convert.ToInt32(dateString.Substring(2, 2));
                        year = Convert.ToInt32(dateString.Substring(4, 4));
                    }
                    else
                    {
                        // MMDDYYYY here: "03052024" gives month 3, day 5 and year 2024.
                        day = Convert.ToInt32(dateString.Substring(2, 2));
                        month = Convert.ToInt32(dateString.Substring(0, 2));
                        year = Convert.ToInt32(dateString.Substring(4, 4));
                    }

                    // create the date out of the string
                    date = new Date(year, month, day);
                }
                catch (Exception)
                {
                    // Format, index and invalid-date exceptions from above all end as null, so
                    // callers get null for bad text rather than an exception.
                    date = null;
                }
            }

            return date;
        }

        // Time - uses current time
        public static System.DateTime ToDateTime(Date date)
        {
            // Takes the hour, minute and second from Time.Now. A call with only a Date binds to
            // this overload, because C# prefers the candidate that needs no default arguments;
            // pass an explicit hour of 0 to get midnight.
            Time time = Time.Now;
            return new System.DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second);
        }

        // uses empty time
        public static System.DateTime ToDateTime(Date date, int hour = 0, int minute = 0, int second = 0)
        {
            // Takes only Year, Month and Day from the date and ignores any stored time.
            // Out-of-range clock values throw ArgumentOutOfRangeException.
            return new System.DateTime(date.Year, date.Month, date.Day, hour, minute, second);
        }

        public static System.DateTime ToDateTime(Date date, Time time)
        {
            return new System.DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second);
        }

        public static Date Copy(Date date)
        {
            if (date != null)
            {
                // A null input gives null. Otherwise the result is a new instance at midnight, so
                // Add calls on the copy do not reach the original.
                return new Date(date);
            }
            return null;
        }

        public static TimeSpan CalculateTimeSpan(Date d1, Date d2)
        {
            try
            {
                // A null argument throws NullReferenceException here, and the catch turns it into
                // TimeSpan.MinValue.
                DateTime dt1 = d1.DateTime;
                DateTime dt2 = d2.DateTime;

                // Determine which is larger and subtract accordingly.
                if (dt1 > dt2)
                    return dt1.Subtract(dt2);

                // The result is never negative: 2024-03-01 and 2024-03-05 give four days in either
                // order, plus any difference in time of day.
                return dt2.Subtract(dt1);
            }
            catch (Exception)
            {
                // TimeSpan.MinValue is the failure sentinel; no real result, which is never
                // negative, can equal it.
                return TimeSpan.MinValue;
            }
        }

        public static bool operator <(Date d1, Date d2)
        {
            // both of the objects cannot be null, if they are they are automatically invalid
            if (d1 == null || d2 == null)
            {
                // With either side null, all four ordering operators return false, so null is
                // neither before nor after a date. These null tests go through the overloaded ==,
                // which casts to object.
                return false;
            }

            // Compares full ticks, including any stored time of day.
            return d1.DateTime < d2.DateTime;
        }

        public static bool operator >(Date d1, Date d2)
        {
            if (d1 == null || d2 == null)
            {
                return false;
            }

            return d1.DateTime > d2.DateTime;
        }

        public static bool operator <=(Date d1, Date d2)
        {
            if (d1 == null || d2 == null)
            {
                return false;
            }

            return d1.DateTime <= d2.DateTime;
        }

        public static bool operator >=(Date d1, Date d2)
        {
            if (d1 == null || d2 == null)
            {
                return false;
            }

            return d1.DateTime >= d2.DateTime;
        }

        public static bool operator ==(Date d1, Date d2)
        {
            // prevent infinite loop with == comparer by using a different object version
            object tempD1 = d1;
            object tempD2 = d2;

            // if both are null then they are equal in the default comparison
            if (tempD1 == null && tempD2 == null)
                return true;

            // if any of them is null then they are definately not equal
            if (tempD1 == null || tempD2 == null)
                return false;

            // Reached only when both are non-null; this compares full ticks like Equals, so == and
            // Equals agree.
            return d1.DateTime == d2.DateTime;
        }

        public static bool operator !=(Date d1, Date d2)
        {
            // prevent infinite loop with != comparer by using a different object version
            object tempD1 = d1;
            object tempD2 = d2;

            // if both are null then they are equal in the default comparison
            if (tempD1 == null && tempD2 == null)
                return false;

            // if any of them is null then they are definately not equal
            if (tempD1 == null || tempD2 == null)
                return true;

            // Mirrors ==: two nulls are not different, and exactly one null is.
            return d1.DateTime != d2.DateTime;
        }

        public static bool DoDatesOverLap(Date D1start, Date D1end, Date D2start, Date D2end)
        {
            // Treats both ranges as closed, so [Mar 1, Mar 5] and [Mar 5, Mar 9] overlap because
            // from2 equals to1. Each start is assumed not to be after its end, and null arguments
            // throw.
            long from1 = D1start.DateTime.Ticks;
            long to1 = D1end.DateTime.Ticks;
            long from2 = D2start.DateTime.Ticks;
            long to2 = D2end.DateTime.Ticks;

            // Equal starts always overlap; otherwise the range that starts later overlaps only if
            // it starts on or before the other range's end.
            if (from1 == from2)
                return true;
            else if (from1 > from2)
                return from1 <= to2;
            else
                return from2 <= to1;
        }

        public static Date DateFromString(string dbDateString)
        {
            try
            {
                // Only exactly eight characters reach the constructor. "abcdefgh" then becomes
                // 1980-01-01 rather than null, while eight digits with an impossible month or day
                // throw and come back as null.
                if (dbDateString != null && dbDateString.Trim().Length != 0 && dbDateString.Length == 8)
                {
                    return new Date(dbDateString);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static Date DateFromInt(int dbDateInt, bool asClarionStandardDate)
        {
            try
            {
                // Zero is the no-date value and gives null. Other values follow the int
                // constructor, e.g. 20240305 with false gives 2024-03-05, and construction errors
                // give null.
                if (dbDateInt != 0)
                {
                    return new Date(dbDateInt, asClarionStandardDate);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static string BuildDateString(DateRange type, string rangeSplitter)
        {
            string date = "";
            DateTime realDate;

            // Each case renders current-culture short dates, and range cases join two of them with
            // rangeSplitter. For example, StartMonthToToday on 2024-03-05 with " - " gives
            // "3/1/2024 - 3/5/2024" under en-US. Values not handled here return "".
            switch (type)
            {
                case DateRange.Today:
                    date = DateTime.Today.ToShortDateString();
                    break;
                case DateRange.StartMonth:
                    realDate = DateTime.Today;
                    realDate = new DateTime(realDate.Year, realDate.Month, 1);
                    date = realDate.ToShortDateString();
                    break;
                case DateRange.EndMonth:
                    realDate = System.DateTime.Today;
                    realDate = new DateTime(realDate.Year, realDate.Month, System.DateTime.DaysInMonth(realDate.Year, realDate.Month));
                    date = realDate.ToShortDateString();
                    break;
                case DateRange.StartMonthToToday:
                    DateTime today = DateTime.Today;
                    realDate = new DateTime(today.Year, today.Month, 1);
                    date = realDate.ToShortDateString() + rangeSplitter + today.ToShortDateString();
                    break;
                case DateRange.TodayToEndOfMonth:
                    realDate = System.DateTime.Today;
                    // The variable today is reused here as the month's last day, so this range
                    // runs from today to that day.
                    today = new DateTime(realDate.Year, realDate.Month, System.DateTime.DaysInMonth(realDate.Year, realDate.Month));
                    date = realDate.ToShortDateString() + rangeSplitter + today.ToShortDateString();
                    break;
                case DateRange.StartQuarter:
                    // Now here is Date.Now, the current date at midnight, which the quarter
                    // helpers take as input.
                    date = Date.StartQuarter(Now).ToShortDateString();
                    break;
                case DateRange.EndQuarter:
                    date = Date.EndQuarter(Now).ToShortDateString();
                    break;
                case DateRange.StartQuarterToToday:
                    // DateTime.Now and DateTime.Today print the same here, because
                    // ToShortDateString drops the time.
                    date = Date.StartQuarter(Now).ToShortDateString() + rangeSplitter + DateTime.Now.ToShortDateString();
                    break;
                case DateRange.TodayToEndQuarter:
                    date = DateTime.Now.ToShortDateString() + rangeSplitter + Date.EndQuarter(Now).ToShortDateString();
                    break;
                case DateRange.StartYearToToday:
                    realDate = DateTime.Today;
                    realDate = new DateTime(realDate.Year, 1, 1);
                    date = realDate.ToShortDateString() + rangeSplitter + DateTime.Now.ToShortDateString();
                    break;
                case DateRange.TodayToEndYear:
                    today = DateTime.Today;
                    today = new DateTime(today.Year, 12, 31);
                    date = DateTime.Now.ToShortDateString() + rangeSplitter + today.ToShortDateString();
                    break;
                case DateRange.ZenlavoMinDate:
                    date = Date.MinZenlavoDate.ToShortDateString();
                    break;
                case DateRange.ZenlavoMaxDate:
                    date = Date.MaxZenlavoDate.ToShortDateString();
                    break;
                case DateRange.ZenlavoMinDateToToday:
                    date = Date.MinZenlavoDate.ToShortDateString() + rangeSplitter + DateTime.Today.ToShortDateString();
                    break;
                case DateRange.TodayToZenlavoMaxDate:
                    date = DateTime.Today.ToShortDateString() + rangeSplitter + Date.MaxZenlavoDate.ToShortDateString();
                    break;
                case DateRange.ZenlavoMinToMaxDate:
                    date = Date.MinZenlavoDate.ToShortDateString() + rangeSplitter + Date.MaxZenlavoDate.ToShortDateString();
                    break;
            }

            return date;
        }

        #endregion

        #region Static Methods
        /// <summary>
        /// No date: a blank date column reads as null (see DateFromString), so Empty is null.
        /// </summary>
        public static readonly Date Empty = null;

        /// <summary>
        /// Unlike new Date(), this truncates to midnight, so two reads on the same day compare
        /// equal.
        /// </summary>
        public static Date Now
        {
            get
            {
                return new Date(System.DateTime.Now);
            }
        }

        /// <summary>
        /// Returns a new instance on each read, so mutating it with AddDays does not change later
        /// reads; MaxZenlavoDate works the same way.
        /// </summary>
        public static Date MinZenlavoDate
        {
            get
            {
                return new Date(ZENLAVO_DEFAULT_MIN_YEAR, ZENLAVO_DEFAULT_MIN_MONTH, ZENLAVO_DEFAULT_MIN_DAY);
            }
        }

        public static Date MaxZenlavoDate
        {
            get
            {
                return new Date(ZENLAVO_DEFAULT_MAX_YEAR, ZENLAVO_DEFAULT_MAX_MONTH, ZENLAVO_DEFAULT_MAX_DAY);
            }
        }

        public static Date FirstDayOfMonth(Date date)
        {
            // Rebuilds at midnight, so the input's time of day is dropped. This helper and the
            // month, year and quarter helpers below throw NullReferenceException on a null date.
            System.DateTime newDate = new System.DateTime(date.Year, date.Month, date.Day);
            newDate = new System.DateTime(newDate.Year, newDate.Month, 1);
            return new Date(newDate);
        }

        public static Date FirstDayOfNextMonth(Date date)
        {
            System.DateTime newDate = new System.DateTime(date.Year, date.Month, date.Day);
            // Moving the month before setting day 1 keeps month ends valid: 2024-01-31 becomes
            // 2024-02-29 and then 2024-02-01.
            newDate = newDate.AddMonths(1);
            newDate = new System.DateTime(newDate.Year, newDate.Month, 1);
            return new Date(newDate);
        }

        public static Date FirstDayOfLastMonth(Date date)
        {
            System.DateTime newDate = new System.DateTime(date.Year, date.Month, date.Day);
            // 2024-03-31 steps back to 2024-02-29 and then to 2024-02-01.
            newDate = newDate.AddMonths(-1);
            newDate = new System.DateTime(newDate.Year, newDate.Month, 1);
            return new Date(newDate);
        }

        public static Date LastDayOfMonth(Date date)
        {
            System.DateTime newDate = new System.DateTime(date.Year, date.Month, date.Day);
            // DaysInMonth picks 28, 29, 30 or 31, so 2024-02-10 gives 2024-02-29.
            newDate = new System.DateTime(newDate.Year, newDate.Month, System.DateTime.DaysInMonth(newDate.Year, newDate.Month));

            return new Date(newDate);
        }

        public static Date LastDayOfMonth_LastMonth(Date date)
        {
            System.DateTime newDate = new System.DateTime(date.Year, date.Month, date.Day);
            // 2024-03-31 steps back to 2024-02-29, then to that month's last day, which is also
            // the 29th.
            newDate = newDate.AddMonths(-1);
            newDate = new System.DateTime(newDate.Year, newDate.Month, System.DateTime.DaysInMonth(newDate.Year, newDate.Month));

            return new Date(newDate);
        }

        public static Date LastDayOfNextMonth(Date date)
        {
            System.DateTime newDate = new System.DateTime(date.Year, date.Month, date.Day);
            // 2024-01-15 moves to February and then to its last day, 2024-02-29.
            newDate = newDate.AddMonths(1);
            newDate = new System.DateTime(newDate.Year, newDate.Month, System.DateTime.DaysInMonth(newDate.Year, newDate.Month));

            return new Date(newDate);
        }

        public static Date FirstDayOfYear(Date date)
        {
            return new Date(new System.DateTime(date.Year, 1, 1));
        }

        public static Date FirstDayOfLastYear(Date date)
        {
            return new Date(new System.DateTime(date.Year - 1, 1, 1));
        }

        public static Date LastDayOfYear(Date date)
        {
            return new Date(new System.DateTime(date.Year, 12, 31));
        }

        public static Date LastDayOfLastYear(Date date)
        {
            return new Date(new System.DateTime(date.Year - 1, 12, 31));
        }

        public static Date NextChristmas(Date date)
        {
            int month = date.Month;
            int day = date.Day;
            int year = date.Year;

            // From 26 December onward, the next 25 December falls in the following year, so
            // 2024-12-26 gives 2025-12-25. On the 25th itself, that same day is returned.
            if (month == 12 && day >= 26)
            {
                year++;
            }
            return new Date(new System.DateTime(year, 12, 25));
        }

        public static Date Yesterday(Date date)
        {
            System.DateTime yesterday = new System.DateTime(date.Year, date.Month, date.Day);
            // 2024-03-01 gives 2024-02-29, and the time of day is dropped.
            yesterday = yesterday.AddDays(-1);
            return new Date(yesterday);
        }

        public static Date StartQuarter(Date date)
        {
            int quarterFirstMonth;
            // Months 1-3, 4-6, 7-9 and 10-12 start their quarters in months 1, 4, 7 and 10, so
            // 2024-05-20 gives 2024-04-01.
            if (date.Month >= 1 && date.Month <= 3)
            {
                quarterFirstMonth = 1;
            }
            else if (date.Month >= 4 && date.Month <= 6)
            {
                quarterFirstMonth = 4;
            }
            else if (date.Month >= 7 && date.Month <= 9)
            {
                quarterFirstMonth = 7;
            }
            else
            {
                quarterFirstMonth = 10;
            }
            return new Date(date.Year, quarterFirstMonth, 1);
        }

        public static Date EndQuarter(Date date)
        {
            int quarterFirstMonth;
            if (date.Month >= 1 && date.Month <= 3)
            {
                quarterFirstMonth = 1;
            }
            else if (date.Month >= 4 && date.Month <= 6)
            {
                quarterFirstMonth = 4;
            }
            else if (date.Month >= 7 && date.Month <= 9)
            {
                quarterFirstMonth = 7;
            }
            else
            {
                quarterFirstMonth = 10;
            }
            // The quarter's last month is its first month plus two, and DaysInMonth gives its
            // length: 2024-05-20 gives 2024-06-30 and 2024-11-02 gives 2024-12-31.
            return new Date(date.Year, quarterFirstMonth + 2, System.DateTime.DaysInMonth(date.Year, quarterFirstMonth + 2));
        }

        public static Date DateForFlag(DateFlag dateFlag, Date date = null)
        {
            // A null date means today, at midnight.
            if (date == null)
            {
                date = Date.Now;
            }

            switch (dateFlag)
            {
                // NoDate gives null, and Today ignores the given date. Flag values not listed
                // return the given date unchanged, or today when none was given.
                case DateFlag.NoDate:
                    date = null;
                    break;
                case DateFlag.Today:
                    date = Date.Now;
                    break;
                case DateFlag.MinZenlavoDate:
                    date = Date.MinZenlavoDate;
                    break;
                case DateFlag.MaxZenlavoDate:
                    date = Date.MaxZenlavoDate;
                    break;
                case DateFlag.FirstDayOfMonth:
                    date = Date.FirstDayOfMonth(date);
                    break;
                case DateFlag.FirstDayOfNextMonth:
                    date = Date.FirstDayOfNextMonth(date);
                    break;
                case DateFlag.StartQuarter:
                    date = Date.StartQuarter(date);
                    break;
                case DateFlag.EndQuarter:
                    date = Date.EndQuarter(date);
                    break;
            }
            return date;
        }

        // utility method that is year previous to given date
        public static Date YearAgo(Date date)
        {
            // Keeps the month and day, so 2024-02-29 has no counterpart in 2023 and
            // System.DateTime throws ArgumentOutOfRangeException.
            return new Date(new System.DateTime(date.Year - 1, date.Month, date.Day));
        }

        public static String ToString(Date date)
        {
            String strDate = "";
            // A null date gives "" instead of throwing; otherwise the result is the yyyyMMdd text.
            if (date != null)
            {
                strDate = date.ToString();
            }
            return strDate;
        }

        public static explicit operator Date(String dateString)
        {
            try
            {
                // Follows the string constructor: null text and impossible eight-digit dates give
                // null, but blank, non-numeric or wrong-length text gives 1980-01-01.
                if (dateString != null)
                {
                    return new Date(dateString);
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion

        #region IComparable

        public int CompareTo(object value)
        {
            long valueTicks;
            // A null or non-Date is ranked as 1980-01-01, so earlier dates compare lower than null
            // and later dates higher. Because ticks are compared, the time of day counts.
            if (value == null || !(value is Date))
            {
                valueTicks = Date.MinZenlavoDate.DateTime.Ticks;
            }
            else
            {
                valueTicks = ((Date)value).DateTime.Ticks;
            }

            long thisTicks = this.DateTime.Ticks;
            if (thisTicks > valueTicks)
            {
                return 1;
            }
            else if (thisTicks < valueTicks)
            {
                return -1;
            }

            return 0;
        }

        #endregion

        #region IConvertable

        public TypeCode GetTypeCode()
        {
            // Only ToDateTime and ToString below return values; every other IConvertible
            // conversion, and ToType for any target type, throws InvalidCastException.
            return TypeCode.Object;
        }

        public bool ToBoolean(IFormatProvider provider)
        {
            throw new InvalidCastException(string.Format(CultureInfo.CurrentCulture, "Invalid Cast To Boolean"));
        }

        public byte ToByte(IFormatProvider provider)
        {
            throw new InvalidCastException(string.Format(CultureInfo.CurrentCulture, "Invalid Cast To Byte"));
        }

        public char ToChar(IFormatProvider provider)
        {
            throw new InvalidCastException(string.Format(CultureInfo.CurrentCulture, "Invalid Cast To Char"));
        }

        public DateTime ToDateTime(IFormatProvider provider)
        {
            // Returns the stored ticks with the time of day included; the provider is ignored.
            return this.ToDateTime();
        }

        public decimal ToDecimal(IFormatProvider provider)
        {
            throw new InvalidCastException(string.Format(CultureInfo.CurrentCulture, "Invalid Cast To Decimal"));
        }

        public double ToDouble(IFormatProvider provider)
        {
            throw new InvalidCastException(string.Format(CultureInfo.CurrentCulture, "Invalid Cast To Double"));
        }

        public short ToInt16(IFormatProvider provider)
        {
            throw new InvalidCastException(string.Format(CultureInfo.CurrentCulture, "Invalid Cast To Int16"));
        }

        public int ToInt32(IFormatProvider provider)
        {
            throw new InvalidCastException(string.Format(CultureInfo.CurrentCulture, "Invalid Cast To Int32"));
        }

        public long ToInt64(IFormatProvider provider)
        {
            throw new InvalidCastException(string.Format(CultureInfo.CurrentCulture, "Invalid Cast To Int64"));
        }

        public sbyte ToSByte(IFormatProvider provider)
        {
            throw new InvalidCastException(string.Format(CultureInfo.CurrentCulture, "Invalid Cast To SByte"));
        }

        public float ToSingle(IFormatProvider provider)
        {
            throw new InvalidCastException(string.Format(CultureInfo.CurrentCulture, "Invalid Cast To Single"));
        }

        public string ToString(IFormatProvider provider)
        {
            // The provider is ignored; the result is the culture-independent yyyyMMdd text.
            return this.ToString();
        }

        public object ToType(Type conversionType, IFormatProvider provider)
        {
            throw new InvalidCastException(string.Format(CultureInfo.CurrentCulture, "Invalid Cast " + conversionType.ToString()));
        }

        public ushort ToUInt16(IFormatProvider provider)
        {
            throw new InvalidCastException(string.Format(CultureInfo.CurrentCulture, "Invalid Cast To UInt16"));
        }

        public uint ToUInt32(IFormatProvider provider)
        {
            throw new InvalidCastException(string.Format(CultureInfo.CurrentCulture, "Invalid Cast To Uint32"));
        }

        public ulong ToUInt64(IFormatProvider provider)
        {
            throw new InvalidCastException(string.Format(CultureInfo.CurrentCulture, "Invalid Cast To Uint64"));
        }

        #endregion
    }
}
