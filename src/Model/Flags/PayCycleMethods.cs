using System;

namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// Methods for use with PayCycle Enum.
    /// </summary>
    public static class PayCycleMethods
    {
        /// <summary>
        /// The PayCycle enum value as a string.
        /// </summary>
        /// <param name="payCycle">PayCycle.Weekly, PayCycle.BiWeekly, etc.</param>
        /// <returns></returns>
        public static string PayCycleToString(this PayCycle payCycle)
        {
            // Unlisted values, Unknown included, are written as "W". Reading that back gives
            // Weekly, not Unknown.
            switch (payCycle)
            {
                case PayCycle.BiWeekly:
                    return "B";

                case PayCycle.Weekly:
                    return "W";

                case PayCycle.SemiMonthly:
                    return "S";

                case PayCycle.Monthly:
                    return "M";

                case PayCycle.Quarterly:
                    return "Q";

                case PayCycle.Payable:
                    return "Z";

                default:
                    return "W";
            }
        }

        /// <summary>
        /// The string value as PayCycle enum value.
        /// </summary>
        /// <param name="payCycle">B, W, etc.</param>
        /// <returns></returns>
        public static PayCycle StringToPayCycle(this string payCycle)
        {
            // Matching is exact and case-sensitive. Anything else, including null, gives Unknown.
            switch (payCycle)
            {
                case "B":
                    return PayCycle.BiWeekly;

                case "W":
                    return PayCycle.Weekly;

                case "S":
                    return PayCycle.SemiMonthly;

                case "M":
                    return PayCycle.Monthly;

                case "Q":
                    return PayCycle.Quarterly;

                case "Z":
                    return PayCycle.Payable;

                default:
                    return PayCycle.Unknown;
            }
        }
    }
}
