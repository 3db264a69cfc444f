/*
 * Declares a class with no fields or methods, only an empty constructor.
 */
using System.Data.SqlClient;

namespace Zenlavo.Model.BusinessLogic.Payroll
{
    public class PayrollTaxCalculator
    {
        public PayrollTaxCalculator()
        {

        }
    }
}
