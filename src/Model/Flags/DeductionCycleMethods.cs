/*
 * Converts DeductionCycle to one-letter codes and back. Both directions fall back to PayCycle and
 * "P", so an unlisted enum value is stored as "P", and null or unknown text reads as PayCycle.
 */
namespace Zenlavo.Model.Flags
{
    public static class DeductionCycleMethods
    {
        public static string DeductionCycleToString(DeductionCycle deductionCycle)
        {
            switch (deductionCycle)
            {
                case DeductionCycle.PayCycle:
                    return "P";
                case DeductionCycle.Year:
                    return "Y";
                case DeductionCycle.Amount:
                    return "A";
                case DeductionCycle.HoursWorked:
                    return "H";
            }
            return "P";
        }

        /// <summary>
        /// Matching is case-sensitive, so "a" is not Amount and falls through to PayCycle.
        /// </summary>
        public static DeductionCycle StringToDeductionCycle(string deductionCycle)
        {
            switch (deductionCycle)
            {
                case "A":
                    return DeductionCycle.Amount;
                case "H":
                    return DeductionCycle.HoursWorked;
                case "P":
                    return DeductionCycle.PayCycle;
                case "Y":
                    return DeductionCycle.Year;
            }
            return DeductionCycle.PayCycle;
        }
    }
}
