using System;

namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// Methods to use with EmployeeTaxType enum.
    /// </summary>
    public static class EmployeeTaxTypeMethods
    {
        /// <summary>
        /// Returns a string value with one character representing the EmployeeTaxType enum value.
        /// </summary>
        /// <param name="employeeTaxType"></param>
        /// <returns></returns>
        public static string EmployeeTaxTypeToString(this EmployeeTaxType employeeTaxType)
        {
            switch (employeeTaxType)
            {
                case EmployeeTaxType.SubContractor:
                    return "0";

                case EmployeeTaxType.Employee:
                    return "1";
                    
                // Any value other than Employee is stored as "0", the subcontractor code.
                default:
                    return "0";
            }
        }

        /// <summary>
        /// Returns the string value as an EmployeeTaxType enum value.
        /// </summary>
        /// <param name="employeeTaxType"></param>
        /// <returns></returns>
        public static EmployeeTaxType StringToEmployeeTaxType(string employeeTaxType)
        {
            // This accepts either the stored digit or the name, ignoring case for the name. Null
            // and unmatched input fall through to SubContractor, matching the writer's default.
            if (string.Equals(employeeTaxType, "0") || string.Equals(employeeTaxType, "subcontractor", StringComparison.OrdinalIgnoreCase))
            {
                return EmployeeTaxType.SubContractor;
            }
            else if (string.Equals(employeeTaxType, "1") || string.Equals(employeeTaxType, "employee", StringComparison.OrdinalIgnoreCase))
            {
                return EmployeeTaxType.Employee;
            }
            return EmployeeTaxType.SubContractor;
        }
    }
}
