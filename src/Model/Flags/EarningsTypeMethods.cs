/*
 * Translates between the EarningsType enum and one-letter codes in both directions.
 * EarningsTypeToString maps each listed member to a letter, and StringToEarningsType maps the
 * letter back. The two switches list the same pairs, so each listed member survives a round trip.
 * None becomes the empty string, and the reverse returns None for it through its default branch.
 */
using System;

namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// Methods to use with EarningsType Enum.
    /// </summary>
    public static class EarningsTypeMethods
    {
        /// <summary>
        /// The earnings type as a string value.
        /// </summary>
        /// <param name="earningsType"></param>
        /// <returns></returns>
        public static string EarningsTypeToString(EarningsType earningsType)
        {
            switch (earningsType)
            {
                case EarningsType.None:
                    return "";

                case EarningsType.YouSpecify:
                    return "E";

                case EarningsType.RegularHours:
                    return "R";

                case EarningsType.OvertimeHours:
                    return "O";

                case EarningsType.DoubletimeHours:
                    return "D";

                case EarningsType.SickHours:
                    return "S";

                case EarningsType.VacationDays:
                    return "V";

                case EarningsType.HolidayDays:
                    return "H";

                case EarningsType.OtherLeave:
                    return "Z";

                // A value with no case here, such as one cast from an integer outside the listed
                // members, gives the empty string, the same as None.
                default:
                    return "";
            }
        }

        /// <summary>
        /// The string value as EarningsType enum value.
        /// </summary>
        /// <param name="earningsType"></param>
        /// <returns></returns>
        public static EarningsType StringToEarningsType(string earningsType)
        {
            // Matching is exact and case-sensitive, so "r" or " R" falls to None. A null argument
            // also reaches the default, because a string switch with no null case matches nothing.
            switch (earningsType)
            {
                case "E":
                    return EarningsType.YouSpecify;

                case "R":
                    return EarningsType.RegularHours;

                case "O":
                    return EarningsType.OvertimeHours;

                case "D":
                    return EarningsType.DoubletimeHours;

                case "S":
                    return EarningsType.SickHours;

                case "V":
                    return EarningsType.VacationDays;

                case "H":
                    return EarningsType.HolidayDays;

                case "Z":
                    return EarningsType.OtherLeave;

                default:
                    return EarningsType.None;
            }
        }
    }
}
