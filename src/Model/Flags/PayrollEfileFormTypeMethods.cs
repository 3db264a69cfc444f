/*
 * Converts payroll e-file form types to and from the short codes listed here (for example "W2",
 * "NEC" and "T4"). It also chooses a code from a tax type and a country. The chosen code is one of
 * the strings that StringToPayrollEfileFormType accepts, so a caller can parse it into the enum.
 * That parse falls back to W2 for anything it does not recognize, and this fallback includes the
 * empty string.
 */
using System;

namespace Zenlavo.Model.Flags
{

    public static class PayrollEfileFormTypeMethods
    {
        /// <summary>
        /// This is an extension method, so it can be called as
        /// formType.PayrollEfileFormTypeToString(). MISC1099 and NEC1099 are written without the
        /// "1099" part. A value not listed returns "".
        /// </summary>
        public static string PayrollEfileFormTypeToString(this PayrollEfileFormType payrollEfileFormType)
        {
            switch (payrollEfileFormType)
            {
                case PayrollEfileFormType.W2:
                    return "W2";
                case PayrollEfileFormType.MISC1099:
                    return "MISC";
                case PayrollEfileFormType.NEC1099:
                    return "NEC";
                case PayrollEfileFormType.T619:
                    return "T619";
                case PayrollEfileFormType.T4:
                    return "T4";
                case PayrollEfileFormType.T5018:
                    return "T5018";
                case PayrollEfileFormType.NC3:
                    return "NC3";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Matching is case-sensitive. "w2", "", null and any unknown code all give W2, so an
        /// unrecognized value reads as a W2 form and raises no error.
        /// </summary>
        public static PayrollEfileFormType StringToPayrollEfileFormType(string grossToUse)
        {
            switch (grossToUse)
            {
                case "W2":
                    return PayrollEfileFormType.W2;
                case "MISC":
                    return PayrollEfileFormType.MISC1099;
                case "NEC":
                    return PayrollEfileFormType.NEC1099;
                case "T619":
                    return PayrollEfileFormType.T619;
                case "T4":
                    return PayrollEfileFormType.T4;
                case "T5018":
                    return PayrollEfileFormType.T5018;
                case "NC3":
                    return PayrollEfileFormType.NC3;
                default:
                    return PayrollEfileFormType.W2;
            }
        }

        /// <summary>
        /// Converts the payroll settings Tax Type and the Parentviewpoint1099YN(HQ
        /// Mcrosettings record) to a file form type supported by the XLS file
        /// </summary>
        /// <param name="taxType">The Tax Type value from Payroll Settings stored
        /// as a string with 0-Contractor and 1-Employee</param>
        /// <param name="country">The country value from the 
        /// Parentviewpoint1099YN(HQ Mcrosettings record)</param>
        /// <returns>The form type converted to a string</returns>
        public static string TaxTypeToPayrollEfileFormTypeString(string taxType, Country country)
        {
            // The four branches below form a table from tax type and country. US gives "NEC" for
            // "0" and "W2" for "1". Canada gives "T5018" for "0" and "T4" for "1". No branch
            // produces "MISC", "T619" or "NC3".
            string payrollEfileFormType = "";
           
            // Tax type matching is exact: " 0", "00" or null fall to the final else.
            if(taxType == "0" && country.Equals(Country.UnitedStates))
            {
                payrollEfileFormType = "NEC";
            }
            else if (taxType == "1" && country.Equals(Country.UnitedStates))
            {
                payrollEfileFormType = "W2";
            }
            else if (taxType == "0" && country.Equals(Country.Canada))
            {
                payrollEfileFormType = "T5018";
            }
            else if (taxType == "1" && country.Equals(Country.Canada))
            {
                payrollEfileFormType = "T4";
            }
            else
            {
                // Any other tax type, or a country other than these two, gives "". If that "" is
                // passed to StringToPayrollEfileFormType, it parses as W2.
                payrollEfileFormType = "";
            }
            
            return payrollEfileFormType;
        }
    }

}
