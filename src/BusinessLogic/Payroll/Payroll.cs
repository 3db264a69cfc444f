/*
 * Declares an empty Payroll class with no members or behavior.
 */
namespace Zenlavo.BusinessLogic.Payroll
{
  public class Payroll
  {
  }
}
