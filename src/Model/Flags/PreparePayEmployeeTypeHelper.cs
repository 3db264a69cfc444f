/*
 * Gives each listed PreparePayEmployeeType member a text that repeats its own identifier. Any
 * other value, such as one cast from an unlisted integer, returns "No Access".
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class PreparePayEmployeeTypeHelper
    {
        public static string GetPreparePayEmployeeType(PreparePayEmployeeType employeeType)
        {
            switch (employeeType)
            {
                case PreparePayEmployeeType.AllWorkers:
                    return "AllWorkers";

                case PreparePayEmployeeType.Employees:
                    return "Employees";

                case PreparePayEmployeeType.SubContractors:
                    return "SubContractors";

                default:
                    return "No Access";
            }
        }
    }
}
