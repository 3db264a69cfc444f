/*
 * Holds one computed payroll tax line: a state, a description, account and sub-account codes, and
 * an amount. The constructor starts the strings empty and the numbers at zero, so a new object has
 * no null fields.
 */
using Zenlavo.Model.Interfaces;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
  public class CalculatedPayrollTax : ICalculatedPayrollTax
  {
    public CalculatedPayrollTax()
    {
      State = string.Empty;
      Description = string.Empty;
      AccountCode = string.Empty;
      SubAccountCode = 0;
      Amount = 0;
    }

    public string State { get; set; }
    public string Description { get; set; }
    public string AccountCode { get; set; }
    public short SubAccountCode { get; set; }
    public double Amount { get; set; }

  }
}
