/*
 * Builds payroll exemption bit sets from four yes/no answers or from a comma-separated list of
 * names. BoolToByte returns a raw byte, weighting federal, FICA, state and local as 1, 2, 4 and 8.
 * BoolToPayrollExemptions combines the matching PayrollExemptions flags instead, and its result
 * equals that byte only if the enum members carry those same weights. StringToPayrollExemptions
 * sets one flag for each name it recognises.
 */
using System;

namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// Methods to use with PayrollExemptions.
    /// </summary>
    public static class PayrollExemptionsMethods
    {
        /// <summary>
        /// Byte value for PayrollExemptions based on Yes/No values.
        /// </summary>
        /// <param name="isFedExempt"></param>
        /// <param name="isFICAExempt"></param>
        /// <param name="isStateExempt"></param>
        /// <param name="isLocalExempt"></param>
        /// <returns></returns>
        public static byte BoolToByte(bool isFedExempt, bool isFICAExempt, bool isStateExempt, bool isLocalExempt)
        {
            // The weights are distinct powers of two, so each combination has its own value and
            // the total stays at or below 15. For example, federal plus state exempt gives 1 + 4 =
            // 5, and all four give 15.
            byte exemptionValue = 0;
            if (isFedExempt)
            {
                exemptionValue++;
            }
            if (isFICAExempt)
            {
                exemptionValue += 2;
            }
            if (isStateExempt)
            {
                exemptionValue += 4;
            }
            if (isLocalExempt)
            {
                exemptionValue += 8;
            }

            return exemptionValue;
        }

        /// <summary>
        /// PayrollExemptions enum value based on Yes/No values.
        /// </summary>
        /// <param name="isFedExempt"></param>
        /// <param name="isFICAExempt"></param>
        /// <param name="isStateExempt"></param>
        /// <param name="isLocalExempt"></param>
        /// <returns></returns>
        public static PayrollExemptions BoolToPayrollExemptions(bool isFedExempt, bool isFICAExempt, bool isStateExempt, bool isLocalExempt)
        {
            PayrollExemptions exemptionValue = PayrollExemptions.None;
            if (isFedExempt)
            {
                // Each answer sets its flag independently. For example, true for FICA and local
                // only yields FICA | Local.
                exemptionValue = exemptionValue | PayrollExemptions.Federal;
            }
            else
            {
                exemptionValue = exemptionValue & ~PayrollExemptions.Federal;
            }

            if (isFICAExempt)
            {
                exemptionValue = exemptionValue | PayrollExemptions.FICA;
            }
            else
            {
                exemptionValue = exemptionValue & ~PayrollExemptions.FICA;
            }

            if (isStateExempt)
            {
                exemptionValue = exemptionValue | PayrollExemptions.State;
            }
            else
            {
                exemptionValue = exemptionValue & ~PayrollExemptions.State;
            }

            if (isLocalExempt)
            {
                exemptionValue = exemptionValue | PayrollExemptions.Local;
            }
            else
            {
                exemptionValue = exemptionValue & ~PayrollExemptions.Local;
            }

            return exemptionValue;
        }

        /// <summary>
        /// Converts a comma delimited string of valid exemption names to the PayrollExemptions enum values as bit flags.
        /// </summary>
        /// <param name="payrollExemptions"></param>
        /// <returns></returns>
        public static PayrollExemptions StringToPayrollExemptions(string payrollExemptions)
        {
            PayrollExemptions exemptionValue = PayrollExemptions.None;
            // Splitting on commas, then trimming and upper-casing each piece, makes "Federal,
            // state" and "FEDERAL,STATE" give the same result. An empty input yields a single
            // empty piece and so None, while a null input throws here.
            string[] parts = payrollExemptions.Split(',');
            foreach (var part in parts)
            {
                switch (part.Trim().ToUpper())
                {
                    case "FEDERAL":
                        exemptionValue = exemptionValue | PayrollExemptions.Federal;
                        break;

                    case "FICA":
                        exemptionValue = exemptionValue | PayrollExemptions.FICA;
                        break;

                    case "STATE":
                        exemptionValue = exemptionValue | PayrollExemptions.State;
                        break;

                    case "LOCAL":
                        exemptionValue = exemptionValue | PayrollExemptions.Local;
                        break;

                    // Unrecognised names and empty pieces from doubled commas add nothing. A
                    // repeated name is harmless, because OR-ing a flag twice leaves the set
                    // unchanged.
                    default:
                        break;
                }
            }

            return exemptionValue;
        }
    }
}
