/*
 * Derives a numeric access code from a seed and a calendar date, either today's or a given one. It
 * also keeps a country-to-offset table whose lookup returns 0 for unlisted countries.
 */
using Zenlavo.Model.Types;
using System;

namespace Zenlavo.Website
{
    public static class AccessCode
    {
        public static string Generate(int codeSeed)
        {
            Date date = Date.Now;
            int intMonth = date.Month;
            int intDay = date.Day;
            int intYear = date.Year;
            int intDayofWeek = date.DayOfWeek;

            return Generate(codeSeed, date);
        }

        public static string Generate(int codeSeed, Date accessDate)
        {
            int intMonth = accessDate.Month;
            int intDay = accessDate.Day;
            int intYear = accessDate.Year;
            int intDayofWeek = accessDate.DayOfWeek;


            // Example: month 3, day 10, day-of-week 2 and seed 5 give (30/2.3 + 3 + 10 + 2 + 5) ×
            // π ≈ 103.809, which squared is ≈ 10776.34 and rounds to "10776". Once the bracketed
            // sum passes about 14,750, the square exceeds int.MaxValue and Convert.ToInt32 throws
            // OverflowException.
            double dblCode = ((intMonth * intDay) / 2.3 + intMonth + intDay + intDayofWeek + Convert.ToInt32(codeSeed)) * Math.PI;
            return Convert.ToInt32(Math.Round(dblCode * dblCode, 0)).ToString();
        }
    }
    public static class AccessCodeDateOffset
    {
        /// <summary>
        /// Target APAC Countries with a date offset of 14
        /// </summary>

        private static System.Collections.Generic.Dictionary<string, int>
            _offsets = null;

        static AccessCodeDateOffset()
        {
            _offsets = new System.Collections.Generic.Dictionary<string, int>();

            _offsets.Add("australia", 14);
            _offsets.Add("new zealand", 14);
            _offsets.Add("au", 14);
            _offsets.Add("nz", 14);
        }

        public static int GetOffset(string country)
        {
            // Lower-casing makes "AU" and "Australia" match the stored keys; a null country throws
            // here.
            country = country.ToLower();

            if(_offsets.ContainsKey(country))
            {
                return _offsets[country];
            }

            return 0;
        }

    }
}
