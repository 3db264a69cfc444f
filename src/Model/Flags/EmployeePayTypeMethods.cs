/*
 * Converts EmployeePayType to and from two string forms: a one-character storage code and a
 * display label. StringToEmployeePayType accepts either form, so the output of either producer
 * parses back to the same member. Both producers start from the empty string, so any member they
 * do not list yields empty. Unknown has neither a code nor a label; it appears only as the parse
 * fallback, and the empty string it writes parses back to Unknown.
 */
using System;

namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// Methods to use with EmployeePayType enum.
    /// </summary>
    public static class EmployeePayTypeMethods
    {
        /// <summary>
        /// Returns a string value with one character representing the EmployeePayType enum value.
        /// </summary>
        /// <param name="employeePayType">EmployeePayType.Salary, EmployeePayType.SalaryAndCommissioned, etc.</param>
        /// <returns></returns>
        public static string EmployeePayTypeToString(this EmployeePayType employeePayType)
        {
            // The empty starting value is what Unknown, and any other member without a case,
            // returns.
            string retVal = "";
            switch (employeePayType)
            {
                case EmployeePayType.MiscEarnings:
                    // MiscEarnings is a single space rather than empty, so it stays distinct from
                    // the fallback. Trimming the code before parsing would turn it into "", which
                    // parses as Unknown.
                    retVal = " ";
                    break;

                case EmployeePayType.Subcontractor:
                    retVal = "0";
                    break;

                case EmployeePayType.Salary:
                    retVal = "1";
                    break;

                case EmployeePayType.SalaryAndCommissioned:
                    retVal = "2";
                    break;

                case EmployeePayType.Hourly:
                    retVal = "3";
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Returns the string value as an EmployeePayType enum value.
        /// </summary>
        /// <param name="payType">3 (Hourly), 1 (Salary), etc.</param>
        /// <returns></returns>
        public static EmployeePayType StringToEmployeePayType(this string payType)
        {
            // Codes and display labels share one switch. Matching is exact and case-sensitive, so
            // "hourly" or "Salaried + Commission" returns Unknown, and so does null.
            switch (payType)
            {
                case " ":
                    return EmployeePayType.MiscEarnings;

                case "0":
                    return EmployeePayType.Subcontractor;

                case "1":
                    return EmployeePayType.Salary;

                case "2":
                    return EmployeePayType.SalaryAndCommissioned;

                case "3":
                    return EmployeePayType.Hourly;

                case "Salary":
                    return EmployeePayType.Salary;

                // The label has no spaces around the plus sign, matching what
                // EmployeePayTypeDisplayString writes.
                case "Salaried+Commission":
                    return EmployeePayType.SalaryAndCommissioned;

                case "Hourly":
                    return EmployeePayType.Hourly;

                case "Subcontractor":
                    return EmployeePayType.Subcontractor;

                case "Misc":
                    return EmployeePayType.MiscEarnings;

                default:
                    return EmployeePayType.Unknown;
            }
        }

        /// <summary>
        /// Converts EmployeePayType enum to string value used to set cboEmployeePayType.
        /// </summary>
        /// <param name="employeePayType"></param>
        /// <returns></returns>
        public static string EmployeePayTypeDisplayString(this EmployeePayType employeePayType)
        {
            // These labels must match the label cases in StringToEmployeePayType character for
            // character. Otherwise a value chosen from the display list parses as Unknown.
            string retVal = "";
            switch (employeePayType)
            {
                case EmployeePayType.Salary:
                    retVal = "Salary";
                    break;

                case EmployeePayType.SalaryAndCommissioned:
                    retVal = "Salaried+Commission";
                    break;

                case EmployeePayType.Hourly:
                    retVal = "Hourly";
                    break;

                case EmployeePayType.Subcontractor:
                    retVal = "Subcontractor";
                    break;

                case EmployeePayType.MiscEarnings:
                    retVal = "Misc";
                    break;
            }
            return retVal;
        }
    }
}
