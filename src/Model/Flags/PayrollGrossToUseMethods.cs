/*
 * Converts PayrollGrossToUse to the digit codes 1 through 5 and back. Both directions default to
 * Gross: an unlisted member writes as "1", and any unrecognised, empty or null code reads as
 * Gross, so neither method fails.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class PayrollGrossToUseMethods
    {
        public static string PayrollGrossToUseToString(PayrollGrossToUse grossToUse)
        {
            switch (grossToUse)
            {
                case PayrollGrossToUse.Gross:
                    return "1";

                case PayrollGrossToUse.Federal:
                    return "2";

                case PayrollGrossToUse.FICA_CPP:
                    return "3";

                case PayrollGrossToUse.State:
                    return "4";

                case PayrollGrossToUse.Local_EI:
                    return "5";

                default:
                    return "1";
            }
        }

        public static PayrollGrossToUse StringToPayrollGrossToUse(string grossToUse)
        {
            // Only exact single digits match, so " 2" or "02" read as Gross rather than Federal.
            switch (grossToUse)
            {
                case "1":
                    return PayrollGrossToUse.Gross;

                case "2":
                    return PayrollGrossToUse.Federal;

                case "3":
                    return PayrollGrossToUse.FICA_CPP;

                case "4":
                    return PayrollGrossToUse.State;

                case "5":
                    return PayrollGrossToUse.Local_EI;

                default:
                    return PayrollGrossToUse.Gross;
            }
        }
    }
}
